/*
 * Carries the body for VehicleRegisterUpdate: the vehicle's id, VIN and plate number, plus
 * optional description and owner fields.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class VehicleRegisterUpdateModel
    {

        [Required]
        public int VehicleId { get; set; }
        [Required]
        public string VIN { get; set; }
        /// <summary>
        /// PlateNo is an int, the same type the Vehicle lookup action takes, so a plate must fit in
        /// an int to be stored and found again.
        /// </summary>
        [Required]
        public int PlateNo { get; set; }
        public string System { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// The owner fields are free text and optional.
        /// </summary>
        public string OwnerName { get; set; }
        public string OwnerCellPhone { get; set; }
        public string OwnerNationalCode { get; set; }
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }

    }
}
