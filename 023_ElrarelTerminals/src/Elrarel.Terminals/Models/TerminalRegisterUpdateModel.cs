/*
 * Carries the body for TerminalRegisterUpdate: the terminal id, its name and the city code that
 * places it.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class TerminalRegisterUpdateModel
    {

        [Required]
        public int TerminalId { get; set; }
        [Required]
        public string TerminalName { get; set; }
        [Required]
        public string CityIranCode { get; set; }
        /// <summary>
        /// RequestedBy is not Required here, so an unauthenticated request reaches the service with
        /// whatever value the client sent.
        /// </summary>
        [SwaggerExclude]
        public string RequestedBy { get; set; }

    }
}
