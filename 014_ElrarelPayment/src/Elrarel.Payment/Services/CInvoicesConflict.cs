/*
 * Supplies, through a private static property, a new ElrarelEntities context each time the
 * property is read.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;

namespace Elrarel.Payment.Services
{
    public class CInvoicesConflict
    {
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
    }
}
