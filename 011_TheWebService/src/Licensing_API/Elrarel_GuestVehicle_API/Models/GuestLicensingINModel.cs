/*
 * Carries a guest vehicle's licensing input: VIN, plate, capacity, engine and chassis numbers,
 * insurance and technical diagnosis details, type and category ids, and the owner's identity and
 * contact. InsuranceDate and TechnicalDiagnosisCardDate are strings while EnBirthDate is a
 * DateTime?, so only the birth date arrives already typed. No validation attributes are declared.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class GuestLicensingInViewModel
    {
        public string Vin { get; set; }

        public int? PlateNo { get; set; }

        public string Capacity { get; set; }

        public string EngineNumber { get; set; }

        public string ChassisNumber { get; set; }

        public string InsuranceNumber { get; set; }

        public string InsuranceDate { get; set; }

        public string TechnicalDiagnosisCardDate { get; set; }

        public int? FleetTypeId { get; set; }

        public int? OwnerShipTypeId { get; set; }

        public int? CarUsageId { get; set; }

        public int? CarCategoryId { get; set; }


        public string NationalCode { get; set; }
        public string OrganizationName { get; set; }
        public string NationalId { get; set; }
        public string MobileNumber { get; set; }
        public int? InsuranceCompanyId { get; set; }
        public DateTime? EnBirthDate { get; set; }
    }
}
