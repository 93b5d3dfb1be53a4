/*
 * Carries a user name and password with no validation attributes.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class RequestTokenModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
