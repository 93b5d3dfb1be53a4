/*
 * Names a licensing status with both an LsId and a LicenseStatusId, plus a Title, an optional
 * SubSystemId, IsDeleted and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LicensingStatuses
{

    public  int LsId { get; set; }

    public  int LicenseStatusId { get; set; }

    public  string Title { get; set; }

    public  Nullable<int> SubSystemId { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
