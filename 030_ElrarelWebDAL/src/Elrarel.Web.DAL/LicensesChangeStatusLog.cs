/*
 * Logs one license status change: the previous status, expiry and creation dates, a reason text
 * and optional reason id, and several related entity ids.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LicensesChangeStatusLog
{

    public  long Id { get; set; }

    /// <summary>
    /// These ids are non-nullable ints, so an id that does not apply is stored as 0, not null.
    /// </summary>
    public  int LicensingId { get; set; }

    public  int DriverLicenseId { get; set; }

    public  int CompanyLicenseId { get; set; }

    public  int VehicleId { get; set; }

    public  int DriverId { get; set; }

    public  int CompanyId { get; set; }

    public  string LicenseNumber { get; set; }

    public  int PreviousStatusId { get; set; }

    public  System.DateTime ExpiredDate { get; set; }

    public  System.DateTime CreateDate { get; set; }

    public  string ReasonDescription { get; set; }

    public  Nullable<int> changeStatusReasonId { get; set; }

    public  int SubSystemId { get; set; }

}

}
