/*
 * Carries the body for CustomerRegisterUpdate: a customer's name, national code, mobile number,
 * birth date and type.
 */
using System;
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class CustomerRegisterUpdateModel
    {

        /// <summary>
        /// CustomerId is hidden from Swagger, but a value posted in the body still binds.
        /// </summary>
        [SwaggerExclude]
        public int CustomerId { get; set; }
        [Required]
        public string FullName { get; set; }
        /// <summary>
        /// NationalCode is optional here, though the Customer lookup action searches by it.
        /// </summary>
        public string NationalCode { get; set; }
        [Required]
        public string MobileNumber { get; set; }
        public DateTime? BirthDate { get; set; }
        public int CustomerTypeId { get; set; }
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }

    }
}
