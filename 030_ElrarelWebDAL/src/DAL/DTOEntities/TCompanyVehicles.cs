/*
 * Links a company to a vehicle, with nullable ids, audit fields and references to the related
 * rows.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TCompanyVehicles
    {
        public int TCompanyVehicleId { get; set; }

        public int? TCompanyId { get; set; }
        public int? VehicleId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        public virtual Vehicles Vehicles { get; set; }
        public virtual TCompanies TCompanies { get; set; }
        /// <summary>
        /// A single reference, while Terminals keeps a collection of the same type, so each company
        /// vehicle here points to at most one terminal link.
        /// </summary>
        public virtual TCompanyVehicleTerminals TCompanyVehicleTerminals { get; set; }
    }
}
