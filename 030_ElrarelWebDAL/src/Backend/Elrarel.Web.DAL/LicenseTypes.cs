/*
 * Names a license type by integer id, Title, IsDeleted flag and CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class LicenseTypes
{

    public  int LicenseTypeId { get; set; }

    public  string Title { get; set; }

    public  Nullable<bool> IsDeleted { get; set; }

    public  string CodeMapper { get; set; }

}

}
