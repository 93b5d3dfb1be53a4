/*
 * Holds one terminal row with scalar columns and collections of related store rooms, company links
 * and company-vehicle links, which the constructor creates empty.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Elrarel.Web.DAL
{
    public class Terminals
    {
        public Terminals()
        {
            // Starting with empty sets lets code enumerate or add to these before any load without
            // a null check. Assigning null later through the setters undoes that.
            StoreRooms = new HashSet<StoreRooms>();
            TCompanyTerminals = new HashSet<TCompanyTerminals>();
            TCompanyVehicleTerminals = new HashSet<TCompanyVehicleTerminals>();
        }
        public int TerminalId { get; set; }
        public Guid? TerminalGUID { get; set; }
        public string TerminalName { get; set; }
        public int? CityId { get; set; }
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
        public virtual ICollection<TCompanyVehicleTerminals> TCompanyVehicleTerminals { get; set; }
    }
}
