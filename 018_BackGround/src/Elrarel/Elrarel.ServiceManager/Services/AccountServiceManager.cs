/*
 * Resets one user's stored password to the SHA-512 hash of that user's own user name, reading and
 * saving through a fresh database context.
 */
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.ServiceManager.Services
{

    public class AccountServiceManager
    {
        /// <summary>
        /// Each read builds a new context, so separate calls never share tracked entities.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();


        #region UpdateLocalUsersDefaultPasswordsAsync
        public static async Task<int> UpdateLocalUsersDefaultPasswordsAsync(int userId)
        {
            var db = DbInstance;
            var selectedUser = db.Users.FirstOrDefault(p => p.UserId == userId);
            selectedUser.Password = HashingTools.HashSHA512(selectedUser.UserName);
            // Returns how many entries SaveChanges wrote.
            return db.SaveChanges();
        }
        #endregion
    }
}
