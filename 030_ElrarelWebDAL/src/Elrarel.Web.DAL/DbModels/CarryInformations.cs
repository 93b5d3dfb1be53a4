/*
 * Records one carry with its date, time and region ids, phones, company and plate data. It also
 * has a virtual Regions object and two virtual CarryTimes objects.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class CarryInformations
    {
        public int CarryInformationId { get; set; }
        public Nullable<System.Guid> CarryInformationGUID { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public Nullable<System.DateTime> CarryDate { get; set; }
        /// <summary>
        /// StartCarryTime and EndCarryTime are plain ints, so an unset value reads as 0, not null;
        /// the same holds for the region ids and CompanyId.
        /// </summary>
        public int StartCarryTime { get; set; }
        public int EndCarryTime { get; set; }
        public int StartRegionId { get; set; }
        public int EndRegionId { get; set; }
        public string StartPhone { get; set; }
        public string EndPhone { get; set; }
        public string CarryOther { get; set; }
        public int CompanyId { get; set; }
        public Nullable<int> PlateType { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> VoucherTypeId { get; set; }
        public string CodeMapper { get; set; }

        public virtual Regions Regions { get; set; }
        /// <summary>
        /// CarryTimes and CarryTimes1 share one type. The reverse sides are the CarryInformations
        /// and CarryInformations1 collections on CarryTimes.
        /// </summary>
        public virtual CarryTimes CarryTimes { get; set; }
        public virtual CarryTimes CarryTimes1 { get; set; }
    }
}
