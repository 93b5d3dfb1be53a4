/*
 * Carries the body for CargoDelete: the cargo to delete, a required reason, and RequestedBy, which
 * the controller fills.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class CargoDeleteModel
    {
        [Required]
        public long CargoId { get; set; }
        [Required]
        public string DeleteReason { get; set; }
        [SwaggerExclude]
        public string RequestedBy { get; set; }

    }
}
