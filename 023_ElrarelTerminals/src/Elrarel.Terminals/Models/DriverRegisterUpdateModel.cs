/*
 * Carries the body for DriverRegisterUpdate: the driver's id, name, family name, national code,
 * and optional mobile number and birth date.
 */
using Elrarel.Web.Share.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class DriverRegisterUpdateModel
    {

        /// <summary>
        /// The service receives DriverId as sent, and decides from it whether to register a new
        /// driver or update an existing one.
        /// </summary>
        [Required]
        public int DriverId { get; set; }
        [Required]
        public string Name { get; set; }
        [Required]
        public string Family { get; set; }
        [Required]
        public string NationalCode { get; set; }
        public string MobileNumber { get; set; }
        public DateTime? BirthDate { get; set; }
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }

    }
}
