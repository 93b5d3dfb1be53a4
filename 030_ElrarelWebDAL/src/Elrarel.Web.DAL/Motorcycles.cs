/*
 * Holds one motorcycle as a flat set of get/set properties: vehicle identity, matching Driver_ and
 * Owner_ blocks of personal fields, payment account fields and registration and audit dates. Every
 * member except MotorcycleID is nullable or a string. A fresh instance therefore has MotorcycleID
 * 0 and everything else null, and readers must handle null field by field. Fields ending in ID or
 * Id hold plain int values, not object references, and the class has no behaviour of its own.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Motorcycles
    {
        public int MotorcycleID { get; set; }
        public string VIN { get; set; }
        /// <summary>
        /// The plate is stored as a number, so leading zeros are lost: a plate typed as 0123 reads
        /// back as 123. VIN and ChassisNumber stay as text and keep every character.
        /// </summary>
        public int? PlateNo { get; set; }
        public string Type { get; set; }
        public string System { get; set; }
        public string Tip { get; set; }
        public string Model { get; set; }
        public string Color { get; set; }
        public string Capacity { get; set; }
        public string ChassisNumber { get; set; }
        public int? UsageID { get; set; }
        /// <summary>
        /// The eleven Driver_ fields mirror the eleven Owner_ fields name for name, except
        /// Driver_Username against Owner_UserName. Code that copies one block into the other must
        /// map that pair by hand.
        /// </summary>
        public string Driver_FullName { get; set; }
        public string Driver_NationalCode { get; set; }
        public DateTime? Driver_BirthDate { get; set; }
        public int? Driver_DegreeEducationID { get; set; }
        public int? Driver_SacrificialStatusID { get; set; }
        public int? Driver_PhysicalConditionID { get; set; }
        public int? Driver_MilarityServiceStatusID { get; set; }
        public string Driver_Phone { get; set; }
        public string Owner_FullName { get; set; }
        public string Owner_NationalCode { get; set; }
        public DateTime? Owner_BirthDate { get; set; }
        public string Driver_Username { get; set; }
        public int? Owner_DegreeEducationID { get; set; }
        public int? Owner_SacrificialStatusID { get; set; }
        public int? Owner_PhysicalConditionID { get; set; }
        public int? Owner_MilarityServiceStatusID { get; set; }
        public string Owner_Phone { get; set; }
        public string AccountNationalCode { get; set; }
        public string AccountCardNumber { get; set; }
        public string AccountShebaNo { get; set; }
        /// <summary>
        /// This is an int?, not a bool, so it accepts any integer or null; the class does not
        /// restrict it to two values.
        /// </summary>
        public int? AccountIsOwner { get; set; }
        public int? AccountGuildIdInt { get; set; }
        public string AccountDocRegNum { get; set; }
        public DateTime? SendDate { get; set; }
        public string EngineNumber { get; set; }
        public bool? IsDeleted { get; set; }
        public DateTime? ExpireDate { get; set; }
        /// <summary>
        /// The registration date is split into three nullable parts beside CreateDate. Nothing here
        /// checks that they form a real date or agree with CreateDate, so RegMonth 13 is accepted.
        /// </summary>
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public string Owner_UserName { get; set; }
        public int? Driver_BirthStateId { get; set; }
        public int? Driver_BirthCityId { get; set; }
        public int? Owner_BirthStateId { get; set; }
        public int? Owner_BirthCityId { get; set; }
        public int? EngineTypeId { get; set; }
        public string RequestedByUser { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }
    }
}
