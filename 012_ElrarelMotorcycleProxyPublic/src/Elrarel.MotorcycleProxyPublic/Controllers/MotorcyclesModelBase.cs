/*
 * Defines two plain data shapes. MotorcycleModel is a flat set of vehicle, driver, owner,
 * bank-account and user fields, mostly strings. UseLessMotorcycleInformationModel pairs a
 * data-layer Motorcycles entity with a string of validation error codes, which
 * Utility.CheckFieldsNotNull fills in.
 */
using System;

namespace Elrarel.MotorcycleProxy
{
    public class MotorcycleModel
    {
        public string MotorcycleID { get; set; }
        public string VIN { get; set; }
        public string PlateNo { get; set; }
        public string Type { get; set; }
        public string System { get; set; }
        public string Tip { get; set; }
        public string Model { get; set; }
        public string Color { get; set; }
        public string Capacity { get; set; }
        public string EnginNo { get; set; }
        public string ChassisNo { get; set; }
        public string UsageID { get; set; }

        public string Driver_FullName { get; set; }
        public string Driver_NationalCode { get; set; }
        public string Driver_BirthDate { get; set; }
        public string Driver_ProvinceBirth { get; set; }
        public string Driver_CityBirth { get; set; }
        public string Driver_DegreeEducationID { get; set; }
        public string Driver_SacrificialStatusID { get; set; }
        public string Driver_PhysicalConditionID { get; set; }
        /// <summary>
        /// Nullable int here, while the matching owner field below is a string, so the two can't be
        /// copied across without conversion.
        /// </summary>
        public int? Driver_MilarityServiceStatusID { get; set; }
        public string Driver_Phone { get; set; }
       
        public string Owner_FullName { get; set; }
        public string Owner_NationalCode { get; set; }
        public string Owner_BirthDate { get; set; }

        public string Owner_BirthStateName { get; set; }
        public string Owner_BirthCityName { get; set; }

        /// <summary>
        /// Non-nullable ints, so an unset value reads as 0 rather than null, unlike the name fields
        /// above them.
        /// </summary>
        public int Owner_BirthStateId { get; set; }
        public int Owner_BirthCityId { get; set; }

        public string Owner_DegreeEducationID { get; set; }
        public string Owner_SacrificialStatusID { get; set; }
        public string Owner_PhysicalConditionID { get; set; }
        public string Owner_MilarityServiceStatusID { get; set; }
        public string Owner_Phone { get; set; }

        public string AccountNationalCode { get; set; }
        public string AccountCardNumber { get; set; }
        public string AccountShebaNo { get; set; }
        public bool AccountIsOwner { get; set; }
        public string AccountGuildIdInt { get; set; }
        public string AccountDocRegNum { get; set; }

        public string UserName { get; set; }
        /// <summary>
        /// Nullable, so there are three states: true, false and unset.
        /// </summary>
        public bool? IsDeleted { get; set; }

    }

    public class UseLessMotorcycleInformationModel
    {
        public Elrarel.Web.DAL.Motorcycles Motorcycle { get; set; }
        /// <summary>
        /// Semicolon-separated numeric codes in the order the checks run, for example "0;2;9"; an
        /// empty string means every check passed.
        /// </summary>
        public string ErrorNumbers { get; set; }
    }
}
