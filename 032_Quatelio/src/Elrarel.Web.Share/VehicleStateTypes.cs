namespace Elrarel.Web.Share
{
    /// <summary>VehicleState.State: why a vehicle left its owner's or company's list (shown by vwVehicleState / vwVehicleState_Deleted).</summary>
    public enum VehicleStateTypes
    {
        VehicleDeleted = 1,
        RemovedCompanyVehicle = 2
    }
}
