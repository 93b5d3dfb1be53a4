/*
 * Subclass of the vwVehicle entity that adds no members, giving this project its own type with the
 * same shape.
 */
namespace Elrarel.ValsaVanDBProxy.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    using Elrarel.Customize.Fennodex;

    public class FennodexViewVehicleModel : vwVehicle
    {
        public FennodexViewVehicleModel()
        {
        }
    }
}
