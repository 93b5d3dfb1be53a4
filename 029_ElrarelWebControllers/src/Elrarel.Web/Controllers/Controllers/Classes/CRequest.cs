/*
 * Static request lookups and a reception call. As written, each method returns null without
 * opening a context, and the search and reception arguments go unread.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using System.Linq;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CRequest
    {
        /// <summary>
        /// Each read of this property builds a new ElrarelEntities context.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();

        public static IQueryable GetList(string plaqueValue)
        {
            IQueryable q = null;
            return q;

        }

        public static IQueryable GetListBySearch(string plaqueValue, string type, string ownerName)
        {
            IQueryable q = null;

            return q;
        }

        public static ServiceResult RequestReception(int[] selectedRquests, int type,int[] licenseOwnerIds)
        {
            return null;
        }



    }
}
