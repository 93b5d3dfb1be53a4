/*
 * Serves dashboard and reporting figures as HTTP GET actions on a Web API controller. Each action
 * passes its query arguments straight through to a matching method on CDashReports and returns
 * that result unchanged. The class-level Authorize requires a signed-in caller for every action.
 * Actions that add Authorize with a role list also require the caller to be in at least one listed
 * role. The controller keeps no state, so actions can be called in any order. Most actions are
 * marked async but await nothing, so they run synchronously and return an already completed task.
 */
using Elrarel.CaptchaGenerators;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.ModelBinding;
using Elrarel.Share;
using Elrarel.Utcms.Services;
using System.Data.Entity;
using Elrarel.Web.DAL;
using PA.Framework;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class DashReportsController : ApiController
    {
        #region --[DailyIncome]--
        /// <summary>
        /// Role-restricted in addition to the class-level sign-in check: a caller in none of the
        /// listed roles is refused before the method body runs.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [PaQueryable]
        public async Task<object> GetDailyIncomeByProductDetails(DateTime? fromDate, DateTime? toDate, int productTypeId, int productId)
        {
            // Nothing is awaited, so the report is built on the request thread and its result is
            // wrapped in a completed Task.
            return CDashReports.GetDailyIncomeByProductDetails(fromDate, toDate, productTypeId, productId);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> GetDailyIncomeByProductByAccDetails(DateTime? fromDate, DateTime? toDate, int productTypeId, int productId)
        {
            // Takes the same four arguments as the action above and forwards them in the same
            // order to a separate CDashReports method.
            return CDashReports.GetDailyIncomeByProductByAccDetails(fromDate, toDate, productTypeId, productId);
        }
        #endregion 

        #region --[MonthlyIncome]--

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> GetMonthlyIncome(DateTime? fromDate, DateTime? toDate)
        {
            // Both dates are nullable and are forwarded as they are; unlike ReportCountSummary, no
            // default is applied here.
            return CDashReports.GetMonthlyIncome(fromDate, toDate);
        }
        #endregion 

        #region --[VouchersPieChart]--

        /// <summary>
        /// Has no role list, so any signed-in caller can reach it, and both dates are non-nullable.
        /// </summary>
        [HttpGet]
        public async Task<object> GetReportVouchersPieChart(DateTime fromDate, DateTime toDate, int navyType, int plateType, int licenseOwnerId)
        {
            // Named arguments bind each value by parameter name, so the three int filters cannot
            // be passed in the wrong position.
            return CDashReports.GetReportVouchersPieChart(fromDate: fromDate, toDate: toDate, navyType: navyType, plateType: plateType, licenseOwnerId: licenseOwnerId);
        }
        #endregion

        #region --[LicensingRequestBarChart]--
        /// <summary>
        /// This role list still applies to ReportCountSummary despite the blank line, because
        /// attributes attach to the next member declaration.
        /// </summary>
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]

        [HttpGet]
        [PaQueryable]
        public async Task<object> ReportCountSummary(DateTime? fromDate, DateTime? toDate, int reportType, int isNewLic, int fleetTypeId)
        {
            // A missing end of the range falls back to midnight today. For example, with neither
            // date given, both become today at 00:00, which reports on a single day.
            fromDate = fromDate ?? DateTime.Today;
            toDate = toDate ?? DateTime.Today;

            // Both dates are set after the two lines above, so .Value cannot throw here.
            return CDashReports.ReportCountSummary(fromDate: fromDate.Value, toDate: toDate.Value, reportType: reportType, isNewLic: isNewLic, fleetTypeId: fleetTypeId);
        }

        /// <summary>
        /// Unlike ReportCountSummary, this action has no date defaults and no role list, and it
        /// adds fuelTypeId to the filters.
        /// </summary>
        [HttpGet]
        public async Task<object> ReportCountLicenseSummary(DateTime fromDate, DateTime toDate, int reportType, int isNewLic, int fleetTypeId, int fuelTypeId)
        {
            return CDashReports.ReportCountLicenseSummary(fromDate: fromDate, toDate: toDate, reportType: reportType, isNewLic: isNewLic, fleetTypeId: fleetTypeId, fuelTypeId: fuelTypeId);
        }
        #endregion

        #region DashboardElements

        /// <summary>
        /// Takes no arguments, so its result depends only on what CDashReports reads at call time.
        /// </summary>
        [HttpGet]
        public async Task<object> GetNavyDashboardElement()
        {
            return CDashReports.GetNavyDashboardElement();
        }

        [HttpGet]
        public async Task<object> GetChartNavy(int year, int month, int navyType, int plateType)
        {
            // Year and month are forwarded without range checks, so a value such as month 13
            // reaches CDashReports as given.
            return CDashReports.GetChartNavy(year, month, navyType, plateType);
        }

        [HttpGet]
        public async Task<object> GetHolderDashboardElement()
        {
            return CDashReports.GetHolderDashboardElement();
        }

        [HttpGet]
        public async Task<object> GetChartHolder(int year, int month, int navyType, int plateType)
        {
            // Shares its parameter shape with GetChartNavy and differs only in the CDashReports
            // method it calls.
            return CDashReports.GetChartHolder(year, month, navyType, plateType);
        }

        #endregion DashboardElements

        #region Reporting

        [HttpGet]
        public async Task<object> GetListCountVoucher(DateTime fromDate, DateTime toDate)
        {
            // Open to any signed-in caller, with no role list.
            return CDashReports.GetListCountVoucher(fromDate: fromDate, toDate: toDate);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [PaQueryable]
        public async Task<object> GetCountOfLicensingRequestInDates(DateTime fromDate, DateTime toDate)
        {
            // Role-restricted and marked PaQueryable, like the month-based version below.
            return CDashReports.GetCountOfLicensingRequestInDates(fromDate, toDate);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [PaQueryable]
        public async Task<object> GetCountOfLicensingRequestInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            // Month-range form: the range is given as four ints instead of a DateTime pair and is
            // forwarded in from/to order.
            return CDashReports.GetCountOfLicensingRequestInMonth(fromYear, fromMonth, toYear, toMonth);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> GetCountOfDriverLicensingInDates(DateTime fromDate, DateTime toDate)
        {
            // Marked PaQueryable but has no role list, unlike the month-based version that
            // follows.
            return CDashReports.GetCountOfDriverLicensingInDates(fromDate, toDate);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> GetCountOfDriverLicensingInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            // Role-restricted but not marked PaQueryable, which is the reverse of the date-based
            // version above.
            return CDashReports.GetCountOfDriverLicensingInMonth(fromYear, fromMonth, toYear, toMonth);
        }

        [HttpGet]
        public async Task<object> GetCountOfRegisteredVehiclesInDate(DateTime fromDate, DateTime toDate, int plateType)
        {
            // plateType is the only filter beyond the dates and is forwarded unchanged.
            return CDashReports.GetCountOfRegisteredVehiclesInDate(fromDate, toDate, plateType);
        }

        [HttpGet]
        public async Task<object> GetCountOfRegisteredVehiclesInMonth(int fromYear, int fromMonth, int toYear, int toMonth, int plateType)
        {
            return CDashReports.GetCountOfRegisteredVehiclesInMonth(fromYear, fromMonth, toYear, toMonth, plateType);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<IQueryable> GetCountOfVouchersInDate(DateTime fromDate, DateTime toDate)
        {
            // Declared as Task<IQueryable> rather than Task<object>, so the result must be an
            // IQueryable.
            return CDashReports.GetCountOfVouchersInDate(fromDate, toDate);
        }

        [HttpGet]
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<IQueryable> GetCountOfVouchersInMonth(int fromYear, int fromMonth, int toYear, int toMonth,
            int plateType)
        {
            // The same four-int month range as the other month actions, plus plateType.
            return CDashReports.GetCountOfVouchersInMonth(fromYear, fromMonth, toYear, toMonth, plateType);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> GetCountOfVehicleVouchersInDate(DateTime fromDate, DateTime toDate)
        {
            // Also returns IQueryable, but with no role list, so any signed-in caller may call it.
            return CDashReports.GetCountOfVehicleVouchersInDate(fromDate, toDate);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> GetCountOfVehicleVouchersInYear(int year)
        {
            // Covers a whole year from a single int, with no month bounds.
            return CDashReports.GetCountOfVehicleVouchersInYear(year);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> GetCountOfVehicleVouchersInMonth(int fromYear, int fromMonth, int toYear, int toMonth,
            int plateType)
        {
            // Has the same parameters as GetCountOfVouchersInMonth but no role restriction.
            return CDashReports.GetCountOfVehicleVouchersInMonth(fromYear, fromMonth, toYear, toMonth, plateType);
        }

        [HttpGet]
        public async Task<object> GetCountOfRegisteredMotorcyclesInDate(DateTime fromDate, DateTime toDate)
        {
            return CDashReports.GetCountOfRegisteredMotorcyclesInDate(fromDate, toDate);
        }

        [HttpGet]
        public async Task<object> GetCountOfRegisteredMotorcyclesInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            // Takes no plate filter, unlike the vehicle month counts.
            return CDashReports.GetCountOfRegisteredMotorcyclesInMonth(fromYear, fromMonth, toYear, toMonth);
        }

        [HttpGet]
        public async Task<object> GetReportForLicensingFleetResultSummry()
        {
            // Parameterless summary that is forwarded with no filters.
            return CDashReports.GetReportForLicensingFleetResultSummry();
        }
        #endregion Reporting

        #region Traffic

        [HttpGet]
        public async Task<object> GetCountOfTrafficLogsInDate(DateTime fromDate, DateTime toDate, string requestUser)
        {
            // requestUser is passed through as received, with no check in this controller.
            return CDashReports.GetCountOfTrafficLogsInDate(fromDate, toDate, requestUser);
        }

        [HttpGet]
        public async Task<object> GetCountOfTrafficLogsInMonth(int fromYear, int fromMonth, int toYear, int toMonth, string requestUser)
        {
            // Month-range form of the traffic log count, with the same requestUser pass-through.
            return CDashReports.GetCountOfTrafficLogsInMonth(fromYear, fromMonth, toYear, toMonth, requestUser);
        }

        [HttpGet]
        public async Task<object> GetCountOfTrafficLicensingInDates(DateTime fromDate, DateTime toDate)
        {
            return CDashReports.GetCountOfTrafficLicensingInDates(fromDate, toDate);
        }

        [HttpGet]
        public async Task<object> GetCountOfTrafficLicensingInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            // Month-range counterpart of GetCountOfTrafficLicensingInDates.
            return CDashReports.GetCountOfTrafficLicensingInMonth(fromYear, fromMonth, toYear, toMonth);
        }

        [PaQueryable]
        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<IQueryable> GetCountOfTrafficLicensingByProductKindsInDates(DateTime fromDate, DateTime toDate)
        {
            // Role-restricted and returns IQueryable.
            return CDashReports.GetCountOfTrafficLicensingByProductKindsInDates(fromDate, toDate);
        }

        [PaQueryable]
        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<IQueryable> GetCountOfTrafficLicensingByProductKindsAndUsersInDates(DateTime fromDate, DateTime toDate)
        {
            // Same dates and roles as the previous action, but calls the variant that also groups
            // by user.
            return CDashReports.GetCountOfTrafficLicensingByProductKindsAndUsersInDates(fromDate, toDate);
        }
        #endregion Traffic

        [HttpGet]
        [PaQueryable]
        public object GetOfficeSummaryDriverVehicleLicensingActivity([FromUri]DateTime? fromDate,
            [FromUri]DateTime? toDate)
        {
            // Synchronous: returns the CDashReports result directly, with no Task, and takes
            // nullable dates bound from the query string.
            return CDashReports.GetOfficeSummaryDriverVehicleLicensingActivity(fromDate, toDate);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> DashReportOfficeActivityInDate([FromUri]DateTime? fromDate,
            [FromUri]DateTime? toDate)
        {
            // Awaits the CDashReports task, so the action returns the unwrapped IQueryable and any
            // fault from that task is raised here.
            return await CDashReports.DashReportOfficeActivityInDateAsync(fromDate, toDate);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<object> DashReportOfficeActivitySummaryDateToDate([FromUri]DateTime? fromDate, [FromUri]DateTime? toDate)
        {
            // Also awaits its CDashReports call, and it returns object rather than IQueryable.
            return await CDashReports.DashReportOfficeActivitySummaryDateToDateAsync(fromDate, toDate);
        }

        [HttpGet]
        [PaQueryable]
        public object GetListCountVoucherSourceTypesInDate([FromUri]DateTime fromDate, [FromUri]DateTime toDate)
        {
            // Synchronous, and its DateTime parameters are not nullable, so both must bind.
            return CDashReports.GetListCountVoucherSourceTypesInDate(fromDate: fromDate, toDate: toDate);
        }

        [HttpGet]
        [PaQueryable]
        public object GetListCountVoucherSourceTypesInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            // Month-range form of the source-type voucher count, forwarded unchanged.
            return CDashReports.GetListCountVoucherSourceTypesInMonth(fromYear, fromMonth, toYear, toMonth);
        }

    }
}
