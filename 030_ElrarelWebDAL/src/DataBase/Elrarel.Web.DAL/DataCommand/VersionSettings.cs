/*
 * Data class pairing a VersionSettingId with a customer name, a nullable IsDeleted flag and a
 * CodeMapper string.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class VersionSettings
    {
        public int VersionSettingId { get; set; }
        public string CustomerName { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
