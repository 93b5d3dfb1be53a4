using Elrarel.Web.Controllers.Model;
using System.Net.Http;
using System.Net.Security;
using System.Web.Http;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;
using Elrarel.Monitoring;
using Newtonsoft.Json;
using Elrarel.Share.Extensions;

namespace Elrarel.Web.Controllers.ApiControllers
{
    /// <summary>
    /// کنترلر عمومی
    /// </summary>
    [ShowInSwagger(true, "AppDevelopers")]

    public class AppController : ApiController
    {
        /// <summary>
        /// سرویس اعتباری نسخه
        /// <para>HTTP Method : GET Only!</para>
        /// درخواست بدون توکن
        /// <para>نیازمند هیچ پارامتری نمی باشد</para>
        /// </summary>
        [HttpGet]
        public object AppVersion()
        {
            return AppService.AppVersion();
        }
        /// <summary>
        /// سرویس اعتباری نسخه
        /// <para>HTTP Method : GET Only!</para>
        /// درخواست بدون توکن
        /// <para>نیازمند هیچ پارامتری نمی باشد</para>
        /// </summary>
        [HttpGet]
        public object AppVersionTest()
        {
            return AppService.AppVersionTest();
        }

        

    }

}
