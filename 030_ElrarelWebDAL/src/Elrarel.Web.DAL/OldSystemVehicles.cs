/*
 * Holds one vehicle as imported flat data: identity, plate, body and engine measures, owner
 * personal fields, and validity dates. The key is the lowercase id. OldId and VehicleCode are
 * separate nullable ints. Grouping ids are stored beside their titles, and nothing here keeps each
 * pair consistent.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class OldSystemVehicles
    {
        public int id { get; set; }
        public string VIN { get; set; }
        /// <summary>
        /// The plate is stored as int?, so leading zeros are dropped: 0123 becomes 123.
        /// </summary>
        public int? PlateNo { get; set; }
        public int? LicenseStatusId { get; set; }
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// Model is an int? here, while Motorcycles.Model is a string. Copying between the two
        /// needs an explicit conversion.
        /// </summary>
        public int? Model { get; set; }
        public int? AxelNo { get; set; }
        public int? WheelNo { get; set; }
        /// <summary>
        /// Capacity is free text, and CapacityKg is a separate nullable number. The class does not
        /// derive one from the other.
        /// </summary>
        public string Capacity { get; set; }
        public int? CapacityKg { get; set; }
        public string EnginNo { get; set; }
        public string ChassisNo { get; set; }
        public int? CylinderNo { get; set; }
        public string FeulType { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string CellPhone { get; set; }
        public string NationalCode { get; set; }
        public bool? OwnerIsLegal { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? ExpireDate { get; set; }
        public int? VehicleCode { get; set; }
        public int? OldId { get; set; }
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
