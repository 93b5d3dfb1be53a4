/*
 * Ties a carrier to one intermediate city. CargoCarrierId holds the key and the virtual
 * CargoCarriers property holds the object, and nothing here keeps the two in step.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class CargoCarrierMiddleDestinations
    {
        public long CargoCarrierMiddleDestinationId { get; set; }
        public Nullable<long> CargoCarrierId { get; set; }
        public Nullable<int> CityId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        public virtual CargoCarriers CargoCarriers { get; set; }
    }
}
