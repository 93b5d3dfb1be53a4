/*
 * Holds one key and value setting row with a version string and a nullable deleted flag.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
public class CustomSetting
{

    public int CustomSettingId { get; set; }

    public string CustomKey { get; set; }

    public string CustomValue { get; set; }

    public string CustomVersion { get; set; }

    public Nullable<bool> IsDeleted { get; set; }

    public string CodeMapper { get; set; }

}

}
