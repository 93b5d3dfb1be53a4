/*
 * Holds the user details read from Active Directory. The lookup in CSecurityUser never sets
 * Address.
 */
namespace Elrarel.Web.Controllers
{
    public class TActiveDirectoryUserInformation
    {
        public string UserName { get; set; }

        public string FullName { get; set; }

        public string MobileNumber { get; set; }

        public string Address { get; set; }

        public string MailAddress { get; set; }
    }
}
