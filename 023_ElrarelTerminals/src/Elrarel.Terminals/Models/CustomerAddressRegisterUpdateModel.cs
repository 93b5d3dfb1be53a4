/*
 * Carries the body for CustomerAddressRegisterUpdate, which adds or changes one address of a
 * customer identified by CustomerId.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class CustomerAddressRegisterUpdateModel
    {

        /// <summary>
        /// The service receives the CustomerAddressId the client sends, and decides from it whether
        /// to register a new address or update an existing one.
        /// </summary>
        [Required]
        public long CustomerAddressId { get; set; }
        [Required]
        public int CustomerId { get; set; }
        [Required]
        public string CityIranCode { get; set; }
        [Required]
        public string MobileNumber { get; set; }
        /// <summary>
        /// IsMainAddress and IsSelfAddress are plain booleans, so they default to false when
        /// omitted.
        /// </summary>
        public bool IsMainAddress { get; set; }
        public bool IsSelfAddress { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }

    }
}
