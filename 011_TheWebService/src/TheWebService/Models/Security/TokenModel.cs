using System;

namespace Elrarel.Models.Security
{
    /// <summary>
    /// مدلی برای تولید توکن
    /// </summary>
    public class TokenModel
    {
        #region مشخصات مدل

        ///<sumery>
        ///توکن تولید شده    
        ///</sumery>
        public string Token { get; set; }

        ///<sumery>
        ///عمر توکن    
        ///</sumery>
        public DateTime expires { get; set; }

        /// <summary>
        /// نوع توکن
        /// </summary>
        public string AuthType { get; set; }
        #endregion
    }



}
