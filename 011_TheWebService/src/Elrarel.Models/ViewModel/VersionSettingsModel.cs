/*
 * Adds two background image strings to the VersionSettings entity.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class VersionSettingsModel : Elrarel.Web.DAL.VersionSettings
    {

        public string ActivityLicensingBackgroundImage { get; set; }

        public string DriverLicensingBackgroundImage { get; set; }
    }
}
