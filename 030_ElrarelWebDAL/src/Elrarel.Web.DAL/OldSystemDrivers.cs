/*
 * Holds one driver as imported flat data: split first and last names, licence and health-card
 * details, certificate and insurance flags, and validity dates. The key is the lowercase id.
 * OldSystemId and VehicleCode are separate nullable ints, not keys. Every other member is nullable
 * or a string, so a new instance starts with id 0 and all else null.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class OldSystemDrivers
    {
        public int id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public DateTime? BirthDate { get; set; }
        public string DrivingLicenseNumber { get; set; }
        public string DrivingLicenceSerialNumber { get; set; }
        /// <summary>
        /// The four certificate flags are independent nullable bools. Several can be true at once,
        /// and null differs from false.
        /// </summary>
        public bool? CertificateP1 { get; set; }
        public bool? CertificateP2 { get; set; }
        public bool? CertificateP3 { get; set; }
        public bool? CertificateVIP { get; set; }
        public bool? HasInsurance { get; set; }
        public string InsuranceNumber { get; set; }
        public bool? HasDriveSmartCard { get; set; }
        public bool? GenderIsMale { get; set; }
        public string PhoneNumber { get; set; }
        public string HealthCartNumber { get; set; }
        public DateTime? HealthCartIssueDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? ExpireDate { get; set; }
        public int? VehicleCode { get; set; }
        public int? OldSystemId { get; set; }
        /// <summary>
        /// Each grouping id is stored beside its text: GroupTitle, TypeTitle and FileCode. Nothing
        /// in the class keeps a title in step when its id changes.
        /// </summary>
        public int? GroupId { get; set; }
        public string GroupTitle { get; set; }
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
        public int? FileId { get; set; }
        public string FileCode { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
