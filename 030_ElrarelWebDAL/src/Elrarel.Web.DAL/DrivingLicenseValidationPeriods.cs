/*
 * Lookup of licence validation periods, each with a title and an optional integer Value whose unit
 * is not given here.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class DrivingLicenseValidationPeriods
{

    public int DrivingLicenseValidationPeriodId { get; set; }

    public string Title { get; set; }

    public Nullable<int> Value { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
