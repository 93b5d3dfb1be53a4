/*
 * Describes a license period with both an Id and a separate LicensePeriodId. It also has a Title,
 * an optional SubSystemId, and IsActive and IsDeleted flags.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LicensePeriods
{

    public  int Id { get; set; }

    public  string Title { get; set; }

    public  Nullable<int> SubSystemId { get; set; }

    public  Nullable<bool> IsActive { get; set; }

    public  int LicensePeriodId { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
