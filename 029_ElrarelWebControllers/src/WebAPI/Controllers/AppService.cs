/*
 * Fixed replies for app version checks; neither method touches the database.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ExtensionMethods;
using System.Data.Entity;
using System.Web;

namespace Elrarel.Web.Controllers.CControllers
{
    public class AppService
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        /// <summary>
        /// Always succeeds and passes "1" as the second argument together with fixed Persian
        /// messages.
        /// </summary>
        public static ServiceResult AppVersion()
        {
            return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد", "1", "پيام سيستم");
        }
        /// <summary>
        /// Always fails, with a null second argument and fixed Persian messages.
        /// </summary>
        public static ServiceResult AppVersionTest()
        {
            return ServiceResult.GetUnSuccessful("امکان بر قراری با سرور تا ساعت 16 بر قرار نمی باشد", null, "پيام سيستم");

        }
    }
}
