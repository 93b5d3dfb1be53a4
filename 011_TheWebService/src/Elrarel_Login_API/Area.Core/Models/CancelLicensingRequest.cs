/*
 * Carries a request to cancel one licensing, identified by its id, with a reason id and a
 * free-text description.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class CancelLicensingRequest
    {
        public int CancelReasonId { get; set; }
        public int LicensingId { get; set; }
        public string CancelReasonDescription { get; set; }
    }
}
