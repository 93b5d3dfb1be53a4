/*
 * Serves dashboard figures and charts for a holder view and a navy view by forwarding to static
 * CDashboard methods, and awaits the two element endpoints asynchronously. Before delegating, the
 * chart actions fill in a missing month from the current date. Small helper actions report the
 * current month and the server date. Actions marked only with PaQueryable are routed as GET
 * through their Get prefix.
 */
using Elrarel.Share.Extensions;
using Elrarel.Share;
using Elrarel.Web.Controllers;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;
using PA.Framework;
using System;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.UI.WebControls;

namespace Elrarel.Web.Controllers.ApiControllers
{

    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class DashboardController : ApiController
    {

        [HttpGet]
        public object GetHolderDashboardLicenseRemaining()
        {
            return CDashboard.GetHolderDashboardLicenseRemaining();
        }
        [HttpGet]
        public object GetNavyDashboardLicenseRemaining()
        {
            return CDashboard.GetNavyDashboardLicenseRemaining();
        }

        [HttpGet]
        public async Task<object> GetNavyDashboardElement()
        {
            return await CDashboard.GetNavyDashboardElementAsync();
        }

        [PaQueryable]
        public object GetChartNavy(int year, int? month, int navyType, int plateType)
        {
            // A month of 0 or an omitted month is replaced with DateTime.Now.ToShamsiMonth(), so
            // month=0 and no month both chart the current month, while month=7 passes through.
            // Because null is replaced here, the cast below reads a set value.
            if (month == 0 || month == null)
                month = DateTime.Now.ToShamsiMonth();

            return CDashboard.GetChartNavy(year, (int)month, navyType, plateType);
        }


        [PaQueryable]
        public object GetCurrentMonth()
        {
            return DateTime.Now.ToShamsiMonth();
        }

        [HttpGet]
        public object GetCurrentDate()
        {
            // DateTime.Now reflects the server's local clock, not the caller's.
            return DateTime.Now;
        }

        [PaQueryable]
        public async Task<object> GetHolderDashboardElement()
        {
            return await CDashboard.GetHolderDashboardElementAsync();
        }

        [PaQueryable]
        public object GetChartHolder(int year, int? month, int navyType, int plateType)
        {
            // Same month rule as GetChartNavy: 0 or null becomes the current month before the
            // cast.
            if (month == 0 || month == null)
                month = DateTime.Now.ToShamsiMonth();

            return CDashboard.GetChartHolder(year, (int)month, navyType, plateType);
        }


        [PaQueryable]
        public object GetListCountVoucher([FromUri] DateTime fromDate, [FromUri] DateTime toDate)
        {
            return CDashboard.GetListCountVoucher(fromDate, toDate);
        }


    }
}
