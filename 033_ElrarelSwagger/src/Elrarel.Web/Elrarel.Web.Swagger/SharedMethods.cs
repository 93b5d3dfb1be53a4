/*
 * Checks whether a company row with the given user name exists and reports the outcome as a
 * successful or unsuccessful ServiceResult.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Swagger.Models;

namespace Elrarel.Web.Swagger
{
    public class SharedMethods
    {
        /// <summary>
        /// Each access builds a new context, so every validation call queries through its own
        /// instance.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<ServiceResult> ValidateServiceUserAsync(string userName)
        {
            ElrarelEntities dB = DbInstance;
            Companies selectedUser = dB.Companies.FirstOrDefault(p => p.UserName == userName);
            // Any matching row makes the user valid; with no match, the unsuccessful result is
            // returned.
            if (selectedUser != null)
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم");
        }

    }
}
