/*
 * Holds one private static property that builds a new ElrarelEntities on every read.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class LocalUserInfoService
    {
        /// <summary>
        /// No two reads ever return the same instance.
        /// </summary>
        private static ElrarelEntities Dbinstance { get { return new ElrarelEntities(); } }
    }
}
