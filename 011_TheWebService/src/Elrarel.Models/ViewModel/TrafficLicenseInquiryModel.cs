/*
 * Flat record of a traffic license: identifiers, status, validity and license date ranges, and the
 * plate. It also holds request and last-rejection details, cargo fields, and a calculation result
 * kept as a string.
 */
using System;
using System.ComponentModel;


namespace Elrarel.Web.Controllers.Model
{
    public class TrafficLicenseInquiryModel
    {
        /// <summary>
        /// DefaultValue is metadata only and does not assign the property; an int already starts at
        /// 0. It matters only to code that reads the attribute, such as a serializer deciding
        /// whether to omit defaults.
        /// </summary>
        [DefaultValue(0)]
        public int TrafficeLicenseId { get; set; }

        public string TrafficeLicenseGUID { get; set; }

        [DefaultValue(0)]
        public int ProductTypeId { get; set; }

        [DefaultValue(0)]
        public int LicenseStatusId { get; set; }

        /// <summary>
        /// These dates are nullable, so an absent date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? ValidDateFrom { get; set; }

        public DateTime? ValidDateTo { get; set; }


        public string LicenseNumber { get; set; }

        [DefaultValue(0)]
        public int VehicleId { get; set; }

        public string PlateNo { get; set; }

        public DateTime? RequestDate { get; set; }

        public string RequestBy { get; set; }

        public string RequestedBy_OfficeUsername { get; set; }

        public DateTime? LicenseDateFrom { get; set; }

        public DateTime? LicenseDateTo { get; set; }


        [DefaultValue(0)]
        public int CargoWeight { get; set; }

        [DefaultValue(0)]
        public int CargoTypeId { get; set; }

        public string LastRejectDesc { get; set; }

        public DateTime? LastRejectDateTime { get; set; }
        public string LastRejectBy { get; set; }

        [DefaultValue(0)]
        public int CarCategoryId { get; set; }

        public string CalcResultObject { get; set; }

    }
}
