/*
 * Holds one company row with its scalar columns and three collections of related store-room,
 * terminal and vehicle rows. The constructor fills the collections, so code can add to a new
 * instance at once without null checks.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Elrarel.Web.DAL
{
    public class TCompanies
    {
        public TCompanies()
        {
            // HashSet uses reference equality here, since none of these classes overrides Equals.
            // Adding the same instance twice keeps one entry, but two instances with equal ids are
            // both kept.
            StoreRooms = new HashSet<StoreRooms>();
            TCompanyTerminals = new HashSet<TCompanyTerminals>();
            TCompanyVehicles = new HashSet<TCompanyVehicles>();
        }
        public int TCompanyId { get; set; }
        public Guid? TCompanyGUID { get; set; }
        public int? CompanyId { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public string NationalId { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNationalCode { get; set; }
        public string MobileNumber { get; set; }
        public string Phone { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public DateTime? DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }

        public virtual ICollection<StoreRooms> StoreRooms { get; set; }
        public virtual ICollection<TCompanyTerminals> TCompanyTerminals { get; set; }
        public virtual ICollection<TCompanyVehicles> TCompanyVehicles { get; set; }
    }
}
