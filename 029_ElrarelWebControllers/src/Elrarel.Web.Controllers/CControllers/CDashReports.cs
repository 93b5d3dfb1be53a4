/*
 * Builds the manager dashboard's report data, and each method queries a fresh ElrarelEntities from
 * DbInstance. Day ranges are half-open, from fromDate's midnight up to the midnight after toDate,
 * so all of toDate counts. Month ranges are compared as year*100+month: YearMonth builds the
 * bounds, and SQL computes the same value per row. Methods returning IQueryable, and
 * DashReportOfficeActivityInDateAsync, hand back unexecuted queries that run when the caller
 * enumerates them; the other methods materialize with ToList. Stored procedure calls pass their
 * arguments unchanged, and several chart methods forward to CDashboard.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Web.DAL;
using static Elrarel.Web.Controllers.CControllers.CDashboard;

namespace Elrarel.Web.Controllers.CControllers
{
    /// <summary>
    /// گزارش های داشبورد مدیران: درآمد، باربرگ ها، پروانه ها، خودروها و موتورسیکلت ها، تردد و فعالیت دفاتر،
    /// از نماهای vwDashReport* و رویه های spReport_* پایگاه داده.
    /// بازه ماهانه با سال و ماه شمسی (RegYear/RegMonth) و بازه روزانه با تاریخ میلادی (تا پایان روز toDate) است.
    /// </summary>
    public class CDashReports
    {
        /// <summary>TransactionTypeId of a product payment from the wallet (WalletService, CLicensing).</summary>
        private const int ProductPaymentTransactionTypeId = 1;

        /// <summary>
        /// Each access creates a new context, so every method works on its own. ProductPayments
        /// receives the context as a parameter instead of opening another.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        #region --[Income]--

        /// <summary>درآمد روزانه از فروش محصولات، به تفکیک محصول.</summary>
        public static IQueryable GetDailyIncomeByProductDetails(DateTime? fromDate, DateTime? toDate, int productTypeId, int productId)
        {
            // Groups per calendar day and product, with TruncateTime dropping the time in SQL.
            // Amounts are summed by absolute value, so a payment stored as -5000 adds 5000.
            return ProductPayments(DbInstance, fromDate, toDate, productTypeId, productId)
                .GroupBy(p => new { Date = DbFunctions.TruncateTime(p.CreateDate), p.ProductTypeId, p.ProductTypeTitle, p.ProductId, p.ProductTitle })
                .Select(g => new
                {
                    g.Key.Date,
                    g.Key.ProductTypeId,
                    g.Key.ProductTypeTitle,
                    g.Key.ProductId,
                    g.Key.ProductTitle,
                    Count = g.Count(),
                    Amount = g.Sum(p => p.Amount < 0 ? -p.Amount : p.Amount)
                })
                .OrderBy(p => p.Date).ThenBy(p => p.ProductId);
        }

        /// <summary>درآمد روزانه از فروش محصولات با جمع انباشته (AccAmount) از ابتدای بازه.</summary>
        public static object GetDailyIncomeByProductByAccDetails(DateTime? fromDate, DateTime? toDate, int productTypeId, int productId)
        {
            // The days are loaded with ToList first, because the running total below uses a local
            // variable that SQL cannot compute. A day whose amounts are all null sums to 0.
            var days = ProductPayments(DbInstance, fromDate, toDate, productTypeId, productId)
                .GroupBy(p => DbFunctions.TruncateTime(p.CreateDate))
                .Select(g => new { Date = g.Key, Count = g.Count(), Amount = g.Sum(p => p.Amount < 0 ? -p.Amount : p.Amount) ?? 0 })
                .OrderBy(p => p.Date)
                .ToList();

            // Running total over the ordered days: amounts 100, 250 and 50 give AccAmount 100, 350
            // and 400. The final ToList fixes those values. A deferred Select would keep adding to
            // accAmount on every new enumeration.
            long accAmount = 0;
            return days.Select(p => new { p.Date, p.Count, p.Amount, AccAmount = accAmount += p.Amount }).ToList();
        }

        /// <summary>درآمد ماهانه (ماه شمسی) از نمای vwIncome.</summary>
        public static object GetMonthlyIncome(DateTime? fromDate, DateTime? toDate)
        {
            // A null bound means today. The upper bound is the midnight after toDate, so with both
            // bounds null the range is today only.
            var from = (fromDate ?? DateTime.Today).Date;
            var to = (toDate ?? DateTime.Today).Date.AddDays(1);
            // Rows are filtered by the Gregorian Date but grouped by the view's solar RegYear and
            // RegMonth, so a partial month at either end gives a partial total.
            return DbInstance.vwIncome.AsNoTracking()
                .Where(p => p.Date >= from && p.Date < to)
                .GroupBy(p => new { p.RegYear, p.RegMonth })
                .Select(g => new { g.Key.RegYear, g.Key.RegMonth, SumOfAmount = g.Sum(p => p.SumOfAmount) })
                .OrderBy(p => p.RegYear).ThenBy(p => p.RegMonth)
                .ToList();
        }

        #endregion

        #region --[Vouchers]--

        /// <summary>سهم هر رده خودرو از باربرگ های بازه؛ navyType نوع ناوگان (FleetTypeId رده)، plateType نوع پلاک و licenseOwnerId شرکت، هر کدام اگر صفر نباشد.</summary>
        public static object GetReportVouchersPieChart(DateTime fromDate, DateTime toDate, int navyType, int plateType, int licenseOwnerId)
        {
            // One context serves both queries here, because EF cannot join queries from two
            // contexts, and two DbInstance reads would create two contexts.
            var db = DbInstance;
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // IsDeleted != true keeps rows where the flag is false or null.
            var vouchers = db.VoucherInformations.AsNoTracking().Where(p => p.IsDeleted != true && p.VoucherDate >= from && p.VoucherDate < to);
            // A value of zero in plateType, licenseOwnerId or navyType means that filter is not
            // applied.
            if (plateType != 0)
                vouchers = vouchers.Where(p => p.PlateTypeId == plateType);
            if (licenseOwnerId != 0)
                vouchers = vouchers.Where(p => p.CompanyId == licenseOwnerId);
            var categories = db.CarCategories.AsNoTracking().AsQueryable();
            if (navyType != 0)
                categories = categories.Where(p => p.FleetTypeId == navyType);

            // The inner join drops vouchers without a CarCategoryId and those whose category the
            // navyType filter removed. The int? cast matches the nullable voucher column. Each
            // remaining category then gets its voucher count.
            return vouchers
                .Join(categories, v => v.CarCategoryId, c => (int?)c.CarCategoryId, (v, c) => c)
                .GroupBy(c => new { c.CarCategoryId, c.Title })
                .Select(g => new { g.Key.CarCategoryId, g.Key.Title, Count = g.Count() })
                .OrderBy(p => p.CarCategoryId)
                .ToList();
        }

        public static object GetListCountVoucher(DateTime fromDate, DateTime toDate)
        {
            return CDashboard.GetListCountVoucher(fromDate, toDate);
        }

        public static IQueryable GetCountOfVouchersInDate(DateTime fromDate, DateTime toDate)
        {
            // Only the date parts count, so a toDate at any hour still includes that whole day.
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            return DbInstance.vwDashReportCountVouchersInDate.AsNoTracking()
                .Where(p => p.VoucherDate >= from && p.VoucherDate < to)
                .OrderBy(p => p.VoucherDate);
        }

        /// <summary>plateType: the view vwDashReportCountVouchersInMonth has no plate column, so it cannot narrow the rows.</summary>
        public static IQueryable GetCountOfVouchersInMonth(int fromYear, int fromMonth, int toYear, int toMonth, int plateType)
        {
            // Both month bounds are inclusive. The encoding keeps order across a year change:
            // month 12 of year Y gives Y*100+12, which is below month 1 of Y+1 at (Y+1)*100+1.
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            return DbInstance.vwDashReportCountVouchersInMonth.AsNoTracking()
                .Where(p => p.RegYearMonth >= from && p.RegYearMonth <= to)
                .OrderBy(p => p.RegYearMonth);
        }

        public static IQueryable GetCountOfVehicleVouchersInDate(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            return DbInstance.vwDashReportCountVehicleVouchersInDate.AsNoTracking()
                .Where(p => p.VoucherDate >= from && p.VoucherDate < to)
                .OrderBy(p => p.VoucherDate);
        }

        /// <summary>
        /// Matches the year exactly and applies no ordering, so row order is whatever the database
        /// returns.
        /// </summary>
        public static IQueryable GetCountOfVehicleVouchersInYear(int year)
        {
            return DbInstance.vwDashReportCountVehicleVouchersInYear.AsNoTracking()
                .Where(p => p.RegYear == year);
        }

        /// <summary>plateType: the view vwDashReportCountVehicleVouchersInMonth has no plate column, so it cannot narrow the rows.</summary>
        public static IQueryable GetCountOfVehicleVouchersInMonth(int fromYear, int fromMonth, int toYear, int toMonth, int plateType)
        {
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            return DbInstance.vwDashReportCountVehicleVouchersInMonth.AsNoTracking()
                .Where(p => p.RegYearMonth >= from && p.RegYearMonth <= to)
                .OrderBy(p => p.RegYearMonth);
        }

        public static object GetListCountVoucherSourceTypesInDate(DateTime fromDate, DateTime toDate)
        {
            // The dates go to the procedure as given, time part included, and how the range is
            // bounded is up to its SQL. Parameter comes from CDashboard through the static using.
            return DbInstance.Database.SqlQuery<spReport_CountOfVouchersSourceTypeInDate_Result>(
                "exec dbo.spReport_CountOfVouchersSourceTypeInDate @fromDate, @toDate",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate),
                Parameter("@toDate", SqlDbType.DateTime, toDate)).ToList();
        }

        public static object GetListCountVoucherSourceTypesInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            // The year and month bounds go as four separate ints, not in the year*100+month form
            // the LINQ methods use.
            return DbInstance.Database.SqlQuery<spReport_CountOfVouchersSourceTypeInMonth_Result>(
                "exec dbo.spReport_CountOfVouchersSourceTypeInMonth @fromYear, @fromMonth, @toYear, @toMonth",
                Parameter("@fromYear", SqlDbType.Int, fromYear),
                Parameter("@fromMonth", SqlDbType.Int, fromMonth),
                Parameter("@toYear", SqlDbType.Int, toYear),
                Parameter("@toMonth", SqlDbType.Int, toMonth)).ToList();
        }

        #endregion

        #region --[Licensing]--

        /// <summary>خلاصه تعداد پروانه ها به تفکیک رده و نوع ناوگان؛ reportType نوع پروانه (خودرو یا راننده)، isNewLic صدور یا تمدید.</summary>
        public static object ReportCountSummary(DateTime fromDate, DateTime toDate, int reportType, int isNewLic, int fleetTypeId)
        {
            // reportType, isNewLic and fleetTypeId are passed as plain ints. Their meaning and any
            // handling of zero live in the procedure.
            return DbInstance.Database.SqlQuery<spReport_CountVehicleDriversLicensingSummary_Result>(
                "exec dbo.spReport_CountVehicleDriversLicensingSummary @fromDate, @toDate, @reportType, @isNewLic, @fleetTypeId",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate),
                Parameter("@toDate", SqlDbType.DateTime, toDate),
                Parameter("@reportType", SqlDbType.Int, reportType),
                Parameter("@isNewLic", SqlDbType.Int, isNewLic),
                Parameter("@fleetTypeId", SqlDbType.Int, fleetTypeId)).ToList();
        }

        public static object ReportCountLicenseSummary(DateTime fromDate, DateTime toDate, int reportType, int isNewLic, int fleetTypeId, int fuelTypeId)
        {
            // Same call shape as ReportCountSummary with fuelTypeId added, against a different
            // procedure and result type.
            return DbInstance.Database.SqlQuery<spReport_CountLicensesSummary_Result>(
                "exec dbo.spReport_CountLicensesSummary @fromDate, @toDate, @reportType, @isNewLic, @fleetTypeId, @fuelTypeId",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate),
                Parameter("@toDate", SqlDbType.DateTime, toDate),
                Parameter("@reportType", SqlDbType.Int, reportType),
                Parameter("@isNewLic", SqlDbType.Int, isNewLic),
                Parameter("@fleetTypeId", SqlDbType.Int, fleetTypeId),
                Parameter("@fuelTypeId", SqlDbType.Int, fuelTypeId)).ToList();
        }

        public static IQueryable GetCountOfLicensingRequestInDates(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // Counts licence requests per day of RequestDate and skips deleted rows.
            return DbInstance.Licensing.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RequestDate >= from && p.RequestDate < to)
                .GroupBy(p => DbFunctions.TruncateTime(p.RequestDate))
                .Select(g => new { RequestDate = g.Key, Count = g.Count() })
                .OrderBy(p => p.RequestDate);
        }

        public static IQueryable GetCountOfLicensingRequestInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            // RegYear*100+RegMonth is computed per row in SQL, so it compares directly with the
            // bounds from YearMonth, which use the same encoding.
            return DbInstance.Licensing.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RegYear * 100 + p.RegMonth >= from && p.RegYear * 100 + p.RegMonth <= to)
                .GroupBy(p => new { p.RegYear, p.RegMonth })
                .Select(g => new { g.Key.RegYear, g.Key.RegMonth, Count = g.Count() })
                .OrderBy(p => p.RegYear).ThenBy(p => p.RegMonth);
        }

        public static IQueryable GetCountOfDriverLicensingInDates(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            return DbInstance.DriverLicensing.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RequestDate >= from && p.RequestDate < to)
                .GroupBy(p => DbFunctions.TruncateTime(p.RequestDate))
                .Select(g => new { RequestDate = g.Key, Count = g.Count() })
                .OrderBy(p => p.RequestDate);
        }

        public static object GetCountOfDriverLicensingInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            return DbInstance.DriverLicensing.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RegYear * 100 + p.RegMonth >= from && p.RegYear * 100 + p.RegMonth <= to)
                .GroupBy(p => new { p.RegYear, p.RegMonth })
                .Select(g => new { g.Key.RegYear, g.Key.RegMonth, Count = g.Count() })
                .OrderBy(p => p.RegYear).ThenBy(p => p.RegMonth)
                .ToList();
        }

        public static object GetReportForLicensingFleetResultSummry()
        {
            // Returns the whole view with no filter.
            return DbInstance.vwLicensingFleetResult.AsNoTracking().ToList();
        }

        #endregion

        #region --[Vehicles and motorcycles]--

        /// <summary>
        /// plateType goes to the procedure as it is, and the procedure decides whether 0 means all.
        /// </summary>
        public static object GetCountOfRegisteredVehiclesInDate(DateTime fromDate, DateTime toDate, int plateType)
        {
            return DbInstance.Database.SqlQuery<spReport_CountOfRegisteredVehiclesInDate_Result>(
                "exec dbo.spReport_CountOfRegisteredVehiclesInDate @fromDate, @toDate, @plateType",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate),
                Parameter("@toDate", SqlDbType.DateTime, toDate),
                Parameter("@plateType", SqlDbType.Int, plateType)).ToList();
        }

        public static object GetCountOfRegisteredVehiclesInMonth(int fromYear, int fromMonth, int toYear, int toMonth, int plateType)
        {
            return DbInstance.Database.SqlQuery<spReport_CountOfRegisteredVehiclesInMonth_Result>(
                "exec dbo.spReport_CountOfRegisteredVehiclesInMonth @fromYear, @fromMonth, @toYear, @toMonth, @plateType",
                Parameter("@fromYear", SqlDbType.Int, fromYear),
                Parameter("@fromMonth", SqlDbType.Int, fromMonth),
                Parameter("@toYear", SqlDbType.Int, toYear),
                Parameter("@toMonth", SqlDbType.Int, toMonth),
                Parameter("@plateType", SqlDbType.Int, plateType)).ToList();
        }

        public static object GetCountOfRegisteredMotorcyclesInDate(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // Motorcycles are counted by CreateDate, per day, with deleted rows excluded.
            return DbInstance.Motorcycles.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.CreateDate >= from && p.CreateDate < to)
                .GroupBy(p => DbFunctions.TruncateTime(p.CreateDate))
                .Select(g => new { CreateDate = g.Key, Count = g.Count() })
                .OrderBy(p => p.CreateDate)
                .ToList();
        }

        public static object GetCountOfRegisteredMotorcyclesInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            return DbInstance.Motorcycles.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RegYear * 100 + p.RegMonth >= from && p.RegYear * 100 + p.RegMonth <= to)
                .GroupBy(p => new { p.RegYear, p.RegMonth })
                .Select(g => new { g.Key.RegYear, g.Key.RegMonth, Count = g.Count() })
                .OrderBy(p => p.RegYear).ThenBy(p => p.RegMonth)
                .ToList();
        }

        #endregion

        #region --[Dashboard elements]--

        public static object GetNavyDashboardElement()
        {
            // FirstOrDefault gives null when the query returns no row. NavyDashboardElementQuery
            // comes through the static using of CDashboard.
            return NavyDashboardElementQuery(DbInstance).FirstOrDefault();
        }

        public static object GetHolderDashboardElement()
        {
            return HolderDashboardElementQuery(DbInstance).FirstOrDefault();
        }

        public static object GetChartNavy(int year, int month, int navyType, int plateType)
        {
            return CDashboard.GetChartNavy(year, month, navyType, plateType);
        }

        public static object GetChartHolder(int year, int month, int navyType, int plateType)
        {
            return CDashboard.GetChartHolder(year, month, navyType, plateType);
        }

        #endregion

        #region --[Traffic]--

        /// <summary>تعداد روزانه ترددهای ثبت شده (TrafficLogs) و جمع مسافت و مبلغ آنها؛ requestUser اگر داده شود ثبت کننده را محدود می کند.</summary>
        public static object GetCountOfTrafficLogsInDate(DateTime fromDate, DateTime toDate, string requestUser)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // Logs are selected by TransactionDateTime over the same half-open day range as the
            // other daily reports.
            var q = DbInstance.TrafficLogs.AsNoTracking().Where(p => p.IsDeleted != true && p.TransactionDateTime >= from && p.TransactionDateTime < to);
            // A null, empty or whitespace requestUser returns all users. Any other value must
            // equal RequestByUser exactly.
            if (!string.IsNullOrWhiteSpace(requestUser))
                q = q.Where(p => p.RequestByUser == requestUser);

            // For each day, returns the number of logs and the sums of Distance and Amount.
            return q.GroupBy(p => DbFunctions.TruncateTime(p.TransactionDateTime))
                .Select(g => new { TransactionDate = g.Key, Count = g.Count(), SumDistance = g.Sum(p => p.Distance), SumAmount = g.Sum(p => p.Amount) })
                .OrderBy(p => p.TransactionDate)
                .ToList();
        }

        public static object GetCountOfTrafficLogsInMonth(int fromYear, int fromMonth, int toYear, int toMonth, string requestUser)
        {
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            // Months come from TransactionYear and TransactionMonth rather than a Reg pair, using
            // the same year*100+month encoding.
            var q = DbInstance.TrafficLogs.AsNoTracking().Where(p => p.IsDeleted != true
                && p.TransactionYear * 100 + p.TransactionMonth >= from && p.TransactionYear * 100 + p.TransactionMonth <= to);
            if (!string.IsNullOrWhiteSpace(requestUser))
                q = q.Where(p => p.RequestByUser == requestUser);

            return q.GroupBy(p => new { p.TransactionYear, p.TransactionMonth })
                .Select(g => new { g.Key.TransactionYear, g.Key.TransactionMonth, Count = g.Count(), SumDistance = g.Sum(p => p.Distance), SumAmount = g.Sum(p => p.Amount) })
                .OrderBy(p => p.TransactionYear).ThenBy(p => p.TransactionMonth)
                .ToList();
        }

        public static object GetCountOfTrafficLicensingInDates(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // Counts traffic licences per day of RequestDate, with deleted rows excluded.
            return DbInstance.TrafficLicenses.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RequestDate >= from && p.RequestDate < to)
                .GroupBy(p => DbFunctions.TruncateTime(p.RequestDate))
                .Select(g => new { RequestDate = g.Key, Count = g.Count() })
                .OrderBy(p => p.RequestDate)
                .ToList();
        }

        public static object GetCountOfTrafficLicensingInMonth(int fromYear, int fromMonth, int toYear, int toMonth)
        {
            var from = YearMonth(fromYear, fromMonth);
            var to = YearMonth(toYear, toMonth);
            return DbInstance.TrafficLicenses.AsNoTracking()
                .Where(p => p.IsDeleted != true && p.RegYear * 100 + p.RegMonth >= from && p.RegYear * 100 + p.RegMonth <= to)
                .GroupBy(p => new { p.RegYear, p.RegMonth })
                .Select(g => new { g.Key.RegYear, g.Key.RegMonth, Count = g.Count() })
                .OrderBy(p => p.RegYear).ThenBy(p => p.RegMonth)
                .ToList();
        }

        public static IQueryable GetCountOfTrafficLicensingByProductKindsInDates(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // Count sums the view's cnt column over the range instead of counting rows, so each
            // row adds its cnt rather than 1.
            return DbInstance.vwTrafficLicenseCountByProductTypes.AsNoTracking()
                .Where(p => p.LicenseDate >= from && p.LicenseDate < to)
                .GroupBy(p => new { p.ProductTypeId, p.Title })
                .Select(g => new { g.Key.ProductTypeId, g.Key.Title, Count = g.Sum(p => p.cnt) })
                .OrderBy(p => p.ProductTypeId);
        }

        public static IQueryable GetCountOfTrafficLicensingByProductKindsAndUsersInDates(DateTime fromDate, DateTime toDate)
        {
            var from = fromDate.Date;
            var to = toDate.Date.AddDays(1);
            // Same as the per-product query, but with FullName added to the key, which gives one
            // row per product type and user.
            return DbInstance.vwTrafficLicenseCountByProductTypesAndUsers.AsNoTracking()
                .Where(p => p.LicenseDate >= from && p.LicenseDate < to)
                .GroupBy(p => new { p.ProductTypeId, p.Title, p.FullName })
                .Select(g => new { g.Key.ProductTypeId, g.Key.Title, g.Key.FullName, Count = g.Sum(p => p.cnt) })
                .OrderBy(p => p.ProductTypeId).ThenBy(p => p.FullName);
        }

        #endregion

        #region --[Office activity]--

        /// <summary>فعالیت هر دفتر در بازه: پروانه های فعالیت (خودرو) و اشتغال (راننده) به تفکیک رده خودرو.</summary>
        public static object GetOfficeSummaryDriverVehicleLicensingActivity(DateTime? fromDate, DateTime? toDate)
        {
            // A null bound becomes today at midnight. The procedure gets the values without the
            // one-day extension the LINQ reports apply.
            return DbInstance.Database.SqlQuery<spReport_CountOfOfficeActivityByLicenseCategoryDateToDate_Result>(
                "exec dbo.spReport_CountOfOfficeActivityByLicenseCategoryDateToDate @fromDate, @toDate",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate ?? DateTime.Today),
                Parameter("@toDate", SqlDbType.DateTime, toDate ?? DateTime.Today)).ToList();
        }

        /// <summary>فعالیت روزانه هر دفتر (پروانه ها، مجوز تردد، باربرگ) از نمای vwDashReportOfficeActivityInDate.</summary>
        public static Task<IQueryable> DashReportOfficeActivityInDateAsync(DateTime? fromDate, DateTime? toDate)
        {
            // Nothing asynchronous happens here. The query is built and wrapped in a completed
            // Task, and it runs when the caller enumerates the result.
            var from = (fromDate ?? DateTime.Today).Date;
            var to = (toDate ?? DateTime.Today).Date.AddDays(1);
            IQueryable result = DbInstance.vwDashReportOfficeActivityInDate.AsNoTracking()
                .Where(p => p.ElrarelCreateDate >= from && p.ElrarelCreateDate < to)
                .OrderBy(p => p.ElrarelCreateDate).ThenBy(p => p.RequestedBy_OfficeUsername);
            return Task.FromResult(result);
        }

        public static async Task<object> DashReportOfficeActivitySummaryDateToDateAsync(DateTime? fromDate, DateTime? toDate)
        {
            // The only method here that awaits the database, through ToListAsync.
            return await DbInstance.Database.SqlQuery<spReport_CountOfOfficeActivitySummaryDateToDate_Result>(
                "exec dbo.spReport_CountOfOfficeActivitySummaryDateToDate @fromDate, @toDate",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate ?? DateTime.Today),
                Parameter("@toDate", SqlDbType.DateTime, toDate ?? DateTime.Today)).ToListAsync();
        }

        #endregion

        /// <summary>
        /// Shared base for both daily income reports. It selects successful product payments in the
        /// half-open day range, and a zero productTypeId or productId means no filter.
        /// </summary>
        private static IQueryable<vwTransactions> ProductPayments(ElrarelEntities db, DateTime? fromDate, DateTime? toDate, int productTypeId, int productId)
        {
            var from = (fromDate ?? DateTime.Today).Date;
            var to = (toDate ?? DateTime.Today).Date.AddDays(1);
            // IsSuccessful == true drops both false and null rows.
            var q = db.vwTransactions.AsNoTracking().Where(p => p.IsSuccessful == true && p.TransactionTypeId == ProductPaymentTransactionTypeId
                && p.CreateDate >= from && p.CreateDate < to);
            if (productTypeId != 0)
                q = q.Where(p => p.ProductTypeId == productTypeId);
            if (productId != 0)
                q = q.Where(p => p.ProductId == productId);
            return q;
        }

        /// <summary>
        /// Encodes a year and month as one sortable number; for example, year 1234 and month 7 give
        /// 123407. No check is made that month lies between 1 and 12.
        /// </summary>
        private static int YearMonth(int year, int month)
        {
            return year * 100 + month;
        }
    }
}
