using System;

namespace Elrarel.Models.SMS
{
    public class SMSPanelQueryModel
    {
        #region مشخصات مدل

        /// <summary>
        /// کد نوع کاربری
        /// </summary>
        public int UsageId { get; set; }

        /// <summary>
        /// کد آزادسازی سمند
        /// </summary>
        public int AssignmentState { get; set; }

        /// <summary>
        /// کد وضعیت رانندگی با سمند
        /// </summary>
        public int DriverLicensingStatus { get; set; }

        /// <summary>
        /// کد نوع پلاک 
        /// </summary>
        public int PlateType { get; set; }

        /// <summary>
        /// کد وضعیت کارمزد
        /// </summary>
        public int VoucherState { get; set; }

        /// <summary>
        /// از تاریخ
        /// </summary>
        public DateTime FromDate { get; set; }

        /// <summary>
        ///به تاریخ
        /// </summary>
        public DateTime ToDate { get; set; }

        /// <summary>
        /// آیا فعالیتی در سامانه امحا داشته است
        /// </summary>
        public int HaveActivityLicensing { get; set; }

        #endregion
    }
}
