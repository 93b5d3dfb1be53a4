/*
 * Carries the request body for RegisterCargoCarrier, which links a cargo to a vehicle, a driver
 * and the from and to terminals, along with optional intermediate city stops.
 */
using System;
using System.Collections.Generic;
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class CargoCarrierModel
    {

        [Required]
        public long CargoId { get; set; }
        [Required]
        public int VehicleId { get; set; }
        [Required]
        public int DriverId { get; set; }
        /// <summary>
        /// CompanyId has no Required attribute, unlike its neighbours. If it is omitted, it binds
        /// as 0.
        /// </summary>
        public int CompanyId { get; set; }
        [Required]
        public int FromTerminalId { get; set; }
        [Required]
        public int ToTerminalId { get; set; }
        [Required]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// EndDate is nullable, so a carrier record can be sent with no end date.
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// This list may be null or empty. Each entry names a stop by CityIranCode.
        /// </summary>
        public List<CargoCarrierMiddleDestinationModel> CargoCarrierMiddleDestinations { get; set; }
        /// <summary>
        /// The controller fills RequestedBy from the caller's identity before the model reaches the
        /// service.
        /// </summary>
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }

    }

    public class CargoCarrierMiddleDestinationModel
    {

        public long CargoCarrierId { get; set; }
        public string CityIranCode { get; set; }

    }

}
