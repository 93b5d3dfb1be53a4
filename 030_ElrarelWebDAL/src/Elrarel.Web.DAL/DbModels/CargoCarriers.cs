/*
 * Represents one carrier record with scalar fields and two virtual collections of related rows.
 * The constructor fills both collections with empty HashSets, so items can be added to a new
 * instance without null checks. Each middle-destination and cargo child points back through its
 * own CargoCarrierId and CargoCarriers property, and nothing in these classes keeps both sides
 * consistent.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Web.DAL
{

    public class CargoCarriers
    {
        public CargoCarriers()
        {
            this.CargoCarrierMiddleDestinations = new HashSet<CargoCarrierMiddleDestinations>();
            this.Cargoes = new HashSet<Cargoes>();
        }

        public long CargoCarrierId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<int> DriverId { get; set; }
        public Nullable<int> TCompanyId { get; set; }
        public Nullable<int> FromTerminalId { get; set; }
        public Nullable<int> ToTerminalId { get; set; }
        /// <summary>
        /// StartDate and EndDate are independent nullable values; nothing checks that EndDate falls
        /// after StartDate.
        /// </summary>
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }

        public virtual ICollection<CargoCarrierMiddleDestinations> CargoCarrierMiddleDestinations { get; set; }
        public virtual ICollection<Cargoes> Cargoes { get; set; }
    }
}
