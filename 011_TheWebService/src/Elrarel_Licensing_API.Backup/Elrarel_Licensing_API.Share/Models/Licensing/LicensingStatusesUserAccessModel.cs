/*
 * Ties a user name to a licensing status and a sub-system, with show and edit flags that can be
 * left unset (null).
 */
namespace Elrarel.Web.Controllers.Model
{
    public class LicensingStatusesUserAccessModel
    {
        public string UserName { get; set; }
        public int? LsId { get; set; }
        public int? SubSystemId { get; set; }
        public bool? IsShow { get; set; }
        public bool? IsEdit { get; set; }
    }
}
