namespace Elrarel.Models.Core
{
    /// <summary>
    /// مدلی برای مشخصات دلخواهی که در فیلد های جیسونی مورد استفاده قرار میگیرند
    /// </summary>
    public class JsonFieldsModel
    {
        #region مشخصات مدل
        /// <summary>
        /// آیا عضو باشگاه میهمان نواز مشاغل خدماتی است؟
        /// </summary>
        public bool HasAddedValue { get; set; }

        /// <summary>
        /// درصد معافیت مشاغل خدماتی 
        /// </summary>
        public float AddedValue { get; set; }

        /// <summary>
        /// شماره شناسایی نوع فعالیت شرکت
        /// </summary>
        public int CompanyActivityTypeId { get; set; } 
        #endregion
    }
}
