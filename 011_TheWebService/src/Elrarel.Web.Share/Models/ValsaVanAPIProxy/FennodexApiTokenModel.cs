/*
 * Holds an access token, its type and expiry, all as strings.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class FennodexApiTokenModel
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
    }
}
