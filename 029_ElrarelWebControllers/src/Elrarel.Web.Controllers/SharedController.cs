/*
 * Gives signed-in clients date and year strings computed from the server clock, and the name of
 * the active customization.
 */
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Security;
using System;
using System.Globalization;
using System.Web.Http;

namespace Elrarel.Web.Controllers
{
    [Authorize]
    [ShowInSwagger(tag:"Developers")]
    public class SharedController : ApiController
    {
        #region GetDate
        [HttpGet]
        public string GetDate([FromUri]int diffDay)
        {
            // This uses the server's local time; diffDay may be negative, so -1 gives yesterday in
            // the current culture's short date pattern.
            var dt = DateTime.Now;
            dt = dt.AddDays(diffDay);
            return dt.ToShortDateString();
        }

        [HttpGet]
        public string GetCurrentYear()
        {
            // "yyyy" is formatted with the current culture's calendar, so under a non-Gregorian
            // culture the year can differ from GetCurrentEnYear.
            return DateTime.Now.ToString("yyyy");
        }

        [HttpGet]
        public string GetCurrentEnYear()
        {
            // The year comes from the Gregorian DateTime.Year, written with en-US number
            // formatting.
            return DateTime.Now.Year.ToString(new CultureInfo("en-US"));
        }

        [HttpGet]
        public string GetCustomName() => SystemSettings.Customize.ToString();

        [HttpGet]
        public string Test() => "Hello Arman";
        #endregion
    }
}
