/*
 * Holds an access token with its expiry, type and scope, all as strings.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class ShahkarToken
    {
        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
    }
}
