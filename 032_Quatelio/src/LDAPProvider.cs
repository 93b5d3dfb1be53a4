using System;
using System.Configuration;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.Web.Share
{
    public class LDAPProviders
    {
        public static async Task<ServiceResult> UserLdapDisplayNameAsync(string userName)
        {
            string domainName = ConfigurationManager.AppSettings["DomainName"];
            string testUser = ConfigurationManager.AppSettings["TestLdapUserName"];
            string testPassword = ConfigurationManager.AppSettings["TestLdapPassword"];

            // Binds with the configured service account rather than the user's credentials, so the
            // search only tells whether the account exists.
            var entry = new DirectoryEntry("LDAP://" + domainName, domainName + "\\" + testUser,
                testPassword);
            var search = new DirectorySearcher(entry);
            search.Filter = String.Format("(SAMAccountName={0})", EscapeLdapFilterValue(userName));
            search.PropertiesToLoad.Add("cn");
            search.PropertiesToLoad.Add("info");
            search.PropertiesToLoad.Add("displayname");
            var result = search.FindOne();

            // No match yields an unsuccessful result. There is no exception handler in this
            // method, so bind or search errors propagate to the caller.
            if (result == null)
            {
                return ServiceResult.GetUnSuccessful("نام کاربری یافت نشد");
            }

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS,
                result.Properties["displayname"][0].ToString());
        }


        public static async Task<ServiceResult> ValidateUserPassAsync(string userName, string userPassword,
            bool isAdmin)
        {
            string domainName = ConfigurationManager.AppSettings["DomainName"];
            string testUser = ConfigurationManager.AppSettings["TestLdapUserName"];
            string testPassword = ConfigurationManager.AppSettings["TestLdapPassword"];
            DirectoryEntry entry;
            // For isAdmin the bind uses the configured account and userPassword is never checked.
            // Otherwise the bind uses the user's own credentials, so wrong credentials make
            // FindOne throw, and the catch below turns that into a message.
            if (isAdmin)
            {
                entry = new DirectoryEntry("LDAP://" + domainName, domainName + "\\" + testUser,
                    testPassword);
            }
            else
            {
                entry = new DirectoryEntry("LDAP://" + domainName, domainName + "\\" + userName,
                    userPassword);
            }

            try
            {
                var search = new DirectorySearcher(entry);
                // The filter uses a trimmed, lower-cased name while the bind above uses userName
                // unchanged. A null userName throws here and ends in the generic error message.
                search.Filter = String.Format("(SAMAccountName={0})", EscapeLdapFilterValue(userName.Trim().ToLower()));
                search.PropertiesToLoad.Add("cn");
                search.PropertiesToLoad.Add("info");
                search.PropertiesToLoad.Add("displayname");
                var result = search.FindOne();
                if (result == null)
                {
                    return ServiceResult.GetUnSuccessful("نام کاربری یا کلمه عبور اشتباه است");
                }

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS,
                    result.Properties["displayname"][0].ToString());
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                // Only exceptions whose message contains "incorrect" are reported as a wrong user
                // name or password. Every other failure gets the connection error text.
                if (ex.Message.Contains("incorrect"))
                {
                    return ServiceResult.GetUnSuccessful("نام کاربری یا کلمه عبور اشتباه است");
                }

                return ServiceResult.GetUnSuccessful("خطا در ارتباط با سرویس شهروندی");
            }
        }

        /// <summary>
        /// Escapes the LDAP filter special characters as a backslash plus two hex digits, so user
        /// input cannot add wildcards or clauses. For example, "a*(b)" becomes "a\2a\28b\29". Null
        /// stays null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }

            var builder = new StringBuilder();
            foreach (var ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        builder.Append("\\5c");
                        break;
                    case '*':
                        builder.Append("\\2a");
                        break;
                    case '(':
                        builder.Append("\\28");
                        break;
                    case ')':
                        builder.Append("\\29");
                        break;
                    case '\0':
                        builder.Append("\\00");
                        break;
                    default:
                        builder.Append(ch);
                        break;
                }
            }

            return builder.ToString();
        }
    }
}
