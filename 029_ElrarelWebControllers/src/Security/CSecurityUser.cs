/*
 * Looks up a domain account in Active Directory by SAM account name and copies its mail, phone and
 * display name into a TActiveDirectoryUserInformation, or returns null. It also builds a salted
 * MD5 password hash that mixes in the user id. The domain comes from
 * TApplicationSettings.DomainName. GetList and Delete return null.
 */
using System;
using System.Linq;
using System.DirectoryServices.AccountManagement;
using System.Security.Cryptography;
using System.Text;
using Elrarel.Share;
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers
{
    public class CSecurityUser
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();       

        public static IQueryable GetList()
        {
            return null;
        }
        

        #region Active Directory

        public static TActiveDirectoryUserInformation GetActiveDirectoryUserInformation(string userName)
        {
            TActiveDirectoryUserInformation result = null;

            // Every failure inside the try leads to a null result, with nothing logged. This
            // includes a domain that cannot be reached, an empty DomainName, and a search that
            // matches no account.
            try
            {
                PrincipalContext ctx = new PrincipalContext(ContextType.Domain, TApplicationSettings.DomainName);
                UserPrincipal userPrincipal = new UserPrincipal(ctx);
                PrincipalSearcher principalSearcher = new PrincipalSearcher(userPrincipal);
                principalSearcher.QueryFilter.SamAccountName = userName;
                // FindOne yields null when no account matches. The next line then throws on that
                // null, so the catch turns "not found" into a null result as well.
                UserPrincipal oUserPrincipal = principalSearcher.FindOne() as UserPrincipal;

                if (oUserPrincipal.SamAccountName != null)
                {
                    result = new TActiveDirectoryUserInformation
                    {
                        MailAddress = oUserPrincipal.EmailAddress,
                        MobileNumber = oUserPrincipal.VoiceTelephoneNumber,
                        FullName = oUserPrincipal.DisplayName,
                        UserName = userName
                    };
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        #endregion       

        #region Delete

        public static ServiceResult Delete(int userId)
        {
            return null;
        }
        #endregion      

        #region HashPassword

        public static string HashPassword(string password, string passwordSalt, int userid)
        {
            // An odd-length salt leaves the extra character in the second half. For example,
            // "abcde" has a half length of 2, so it splits into "ab" and "cde". A null salt throws
            // here.
            var halfLenght = passwordSalt.Length / 2;
            string firstHalfSalt = passwordSalt.Substring(0, halfLenght);
            string secondHalfSalt = passwordSalt.Substring(halfLenght, passwordSalt.Length - halfLenght);

            // Only the password is trimmed; the salt and the id are not. For example, salt
            // "abcdef", password " Pw " and userid 7 give "abc" + "Pw" + "7" + "def" =
            // "abcPw7def".
            password = firstHalfSalt + password.Trim() + userid.ToString() + secondHalfSalt;

            MD5 md5 = new MD5CryptoServiceProvider();
            // The whole string is lowercased before hashing, so passwords that differ only in
            // letter case give the same hash. The 16-byte MD5 digest always encodes to a
            // 24-character Base64 string.
            password = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(password.ToLower())));

            return password;
        }

        #endregion


    }
}
