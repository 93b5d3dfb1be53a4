/*
 * Declares a service class whose only member is a static property that builds a new
 * ElrarelEntities context on every read.
 */
using Elrarel.Web.DAL;

namespace Elrarel.MotorcycleProxy.Services
{
    public class MotorcycleLicenseOwnersService
    {
        static ElrarelEntities context => new ElrarelEntities();
    }
}
