/*
 * Holds an ElrarelEntities context made at construction, while the private DbInstance property
 * returns a new context on every read instead of that field.
 */
using Elrarel.Web.DAL;
using System.Web;

namespace MotorcycleProxy.Services
{
    public class ExternalServices
    {
        ElrarelEntities context;

        public ExternalServices()
        {
            context = new ElrarelEntities();
        }

        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }


    }
}
