// UTCMS data contracts (svcutil style), with the members this program reads or sets. UTCMS's WSDL is not in the tree:
// names come from the callers, types from the 030 entities that mirror them; XML namespaces are the default ones.
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMS_License")]
    public partial class LMS_License : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ActivationStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivationStatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CancelReasonId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CancelReasonTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte CarCategoryId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarCategoryTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyNationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpertDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ExpireDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FleetOwner { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? FleetOwnershipTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FleetOwnershipTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? FleetTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FleetTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? FuelTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FuelTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] LicenseImage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? LicenseImageTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ModifyLicenseImage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ModifyLicenseImageType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MunicipalityId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MunicipalityTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NationalCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OperationId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RequestLicenseId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte? rqsCharacterNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsFirstTwoNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsFreeZoneCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsFreeZoneNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsFreeZoneTwoDigit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsIRTwoNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? rqsSecondThreeNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime StartDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TrackingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? UsageTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UsageTypeTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VIN { get; set; }
    }
}
