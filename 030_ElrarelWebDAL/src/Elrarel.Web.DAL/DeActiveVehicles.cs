/*
 * Records activation and deactivation dates for a vehicle, keyed by a non-nullable VehicleId that
 * holds 0 when unset.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DeActiveVehicles
{

    public int DeActiveVehicleId { get; set; }

    public int VehicleId { get; set; }

    public Nullable<System.DateTime> ActiveDate { get; set; }

    public Nullable<System.DateTime> DeActiveDate { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
