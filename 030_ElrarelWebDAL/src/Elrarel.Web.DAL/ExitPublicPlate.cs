/*
 * Tracks a plate exit request by VIN, plate number and vehicle id, with a State value, the
 * requesting and accepting user names, and creation and last change dates.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class ExitPublicPlate
{

    public int ExitPublicPlateId { get; set; }

    public string VIN { get; set; }

    public Nullable<int> PlateNo { get; set; }

    public Nullable<int> VehicleId { get; set; }

    public Nullable<int> State { get; set; }

    public Nullable<System.DateTime> CreateDate { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string RequestByUserName { get; set; }

    public string AcceptByUser { get; set; }

    public Nullable<System.DateTime> LastChangeDate { get; set; }

    public string CodeMapper { get; set; }

}

}
