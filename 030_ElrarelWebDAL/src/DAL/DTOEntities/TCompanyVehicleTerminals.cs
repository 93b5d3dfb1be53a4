/*
 * Links one company vehicle to one terminal, holding both the nullable foreign-key ids and the
 * referenced objects.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TCompanyVehicleTerminals
    {
        public int TCompanyVehicleTerminalId { get; set; }
        public int? TCompanyVehicleId { get; set; }
        public int? TerminalId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        /// <summary>
        /// Nothing here keeps TCompanyVehicleId and this reference in step; setting one leaves the
        /// other as it was.
        /// </summary>
        public virtual TCompanyVehicles TCompanyVehicles { get; set; }
        public virtual Terminals Terminals { get; set; }
    }
}
