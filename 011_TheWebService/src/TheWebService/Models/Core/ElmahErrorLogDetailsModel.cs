using System;

namespace Elrarel.Models.Core
{
    public class ElmahErrorLogDetailsModel
    {
        #region مشخصات مدل

        /// <summary>
        /// آبجکت خطای بوجود آمده
        /// </summary>
        public Exception Ex { get; set; }

        /// <summary>
        /// شماره خطی که بواسطه ایجاد خطای سرور شده
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// متن خطا
        /// </summary>
        public string ExStr { get; set; } 
        #endregion
    }
}
