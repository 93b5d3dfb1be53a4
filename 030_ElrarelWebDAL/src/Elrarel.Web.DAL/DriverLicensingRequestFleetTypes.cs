/*
 * Links a driver license id to a fleet type id.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DriverLicensingRequestFleetTypes
{

    public int Id { get; set; }

    /// <summary>
    /// Both links are nullable and may be missing.
    /// </summary>
    public Nullable<int> DriverLicensingFleetTypeId { get; set; }

    public Nullable<int> DriverLicenseId { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
