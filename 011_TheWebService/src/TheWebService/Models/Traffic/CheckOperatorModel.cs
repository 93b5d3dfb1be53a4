namespace Elrarel.Models.Traffic
{
    /// <summary>
    /// مدلی برای تغییر وضعیت بازرسان
    /// </summary>
    public class CheckOperatorModel
    {

        #region مشخصات مدل

        /// <summary>
        /// شماره شناسایی
        /// </summary>
        public int CheckOperatorId { get; set; }
        /// <summary>
        /// شماره پلاک
        /// </summary>
        public int PlateNo { get; set; }
        /// <summary>
        /// نوع وسیله نقلیه
        /// </summary>
        public int VehicleTypeId { get; set; }
        /// <summary>
        /// کاربری جارو تانکر
        /// </summary>
        public int UsageId { get; set; } 
        #endregion
    }
}
