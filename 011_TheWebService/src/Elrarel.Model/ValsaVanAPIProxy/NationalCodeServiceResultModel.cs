/*
 * Holds one person's identity record from a national-code lookup, along with error details. It can
 * fill missing first and last names from the alternate Name and Family fields.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class NationalCodeServiceResultModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string FatherName { get; set; }
        public string NationalCode { get; set; }
        public int ShenasnameNo { get; set; }
        public DateTime BirthDate { get; set; }
        public string PersianBirthDate { get; set; }
        public List<string> DetailError { get; set; }
        public int BookNo { get; set; }
        public int BookRow { get; set; }
        public string DeathDate { get; set; }
        public int DeathStatus { get; set; }
        public int Gender { get; set; }
        public string Message { get; set; }
        public long Nin { get; set; }
        public int OfficeCode { get; set; }
        public string OfficeName { get; set; }
        public string ShenasnameSeri { get; set; }
        public int ShenasnameSerial { get; set; }
        public string ExceptionMessage { get; set; }
        /// <summary>
        /// Copies Name into FirstName, and Family into LastName, only where the target is null,
        /// empty or whitespace and the source has text. For example, FirstName "" with Name "X"
        /// becomes "X", while a FirstName that already has text is never overwritten. If both are
        /// blank, nothing changes.
        /// </summary>
        public void EnsureNamesAreSet()
        {
            if (string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(Name))
            {
                FirstName = Name;
            }
            if (string.IsNullOrWhiteSpace(LastName) && !string.IsNullOrWhiteSpace(Family))
            {
                LastName = Family;
            }
        }
    }
}
