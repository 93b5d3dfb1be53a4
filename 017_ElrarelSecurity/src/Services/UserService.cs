/*
 * Maps a user name to a default security group id through the license status of the company with
 * that user name.
 */
using System.Linq;
using Elrarel.Share;
using Elrarel.Web.DAL;
using System.Data.Entity.Infrastructure;
using System.Data.Entity;

namespace Elrarel.Security.Services
{
    public class UserService
    {

        /// <summary>
        /// Each read creates a new context, so callers keep one per operation.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static int DefaultSecurityGroupUser(string userName)
        {
            var dbInstance = DbInstance;
            Companies Company = dbInstance.Companies.FirstOrDefault(p => p.UserName == userName);
            // No matching company, or any status other than 2, gives the other group.
            if (Company != null && Company.LicenseStatusId == 2)
                return (int)SecurityGroupEnum.زیرمجموعه_طرف_تقاضا;
            else
                return (int)SecurityGroupEnum.مدرس;
        }

      
    }




}
