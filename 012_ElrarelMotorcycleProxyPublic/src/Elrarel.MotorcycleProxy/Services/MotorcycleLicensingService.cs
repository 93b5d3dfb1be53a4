/*
 * Declares a service class holding only a static property that returns a fresh ElrarelEntities
 * context each time it is read.
 */
using Elrarel.Web.DAL;
using System.Data.SqlClient;

namespace Elrarel.MotorcycleProxy.Services
{
    public class MotorcycleLicensingService
    {
        static ElrarelEntities context => new ElrarelEntities();

    }
}
