/*
 * Builds dashboard data for two kinds of user: companies that hold a licence (holder) and vehicle
 * owners (navy). Every public method opens a new ElrarelEntities context through DbInstance and
 * identifies the caller through CurrentUser.CurrentUserInfo. Each one then runs either a LINQ
 * query or a stored procedure whose parameters come from Parameter. Holder methods first map the
 * user name to a company id with CurrentLicenseOwnerId. Remaining days are counted from expiry
 * dates against today's local date.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    /// <summary>
    /// داشبورد دارندگان پروانه (Holder، گروه 6: شرکت ها) و ناوگان (Navy، گروه 7: مالکان خودرو).
    /// </summary>
    public class CDashboard
    {
        /// <summary>
        /// GetListCountVoucher checks SecurityGroupId against these two ids. Group 21 is the
        /// accepted status that both licence queries filter on.
        /// </summary>
        private const int HolderSecurityGroupId = 6;
        private const int NavySecurityGroupId = 7;
        private const int AcceptedLicenseStatusId = 2;

        /// <summary>
        /// Each read creates a new context. Methods read it once into a local and pass that to
        /// helpers, so all their queries run on one context.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>مانده اعتبار پروانه معتبر شرکت کاربر جاری (روز).</summary>
        public static object GetHolderDashboardLicenseRemaining()
        {
            var db = DbInstance;
            // When the user has no company this is 0, and the query then matches only licences
            // whose CompanyId is 0.
            var companyId = CurrentLicenseOwnerId(db);
            // IsDeleted != true also keeps rows where IsDeleted is null. The non-null expiry
            // filter makes the .Value below safe to read, and the latest expiry wins.
            var license = db.CompanyLicensing.AsNoTracking()
                .Where(p => p.CompanyId == companyId && p.LicenseStatusId == AcceptedLicenseStatusId && p.IsDeleted != true && p.LicenseExpireDate != null)
                .OrderByDescending(p => p.LicenseExpireDate)
                .Select(p => new { p.CompanyLicensingId, p.LicenseNumber, p.LicenseExpireDate })
                .FirstOrDefault();
            // There is no accepted licence, so the caller gets null instead of an object.
            if (license == null)
                return null;

            return new
            {
                license.CompanyLicensingId,
                license.LicenseNumber,
                license.LicenseExpireDate,
                RemainingDays = RemainingDays(license.LicenseExpireDate.Value)
            };
        }

        /// <summary>مانده اعتبار پروانه معتبر هر خودروی کاربر جاری (روز).</summary>
        public static object GetNavyDashboardLicenseRemaining()
        {
            var db = DbInstance;
            var userName = CurrentUser.CurrentUserInfo.UserName;
            // The vehicle id is cast to int? so both join keys have the same type, which implies
            // that Licensing.VehicleId is nullable. Grouping keeps one licence per vehicle, the
            // one with the latest expiry. ToList runs the SQL before RemainingDays, which is a C#
            // method.
            var licenses = db.Licensing.AsNoTracking()
                .Where(p => p.LicenseStatusId == AcceptedLicenseStatusId && p.IsDeleted != true && p.UTCMSExpireDate != null)
                .Join(db.Vehicles.Where(p => p.OwnerUserName == userName && p.IsDeleted != true), l => l.VehicleId, v => (int?)v.VehicleId, (l, v) => l)
                .GroupBy(p => p.VehicleId)
                .Select(g => g.OrderByDescending(p => p.UTCMSExpireDate).Select(p => new { p.VehicleId, p.PlateNo, p.LicenseNumber, p.UTCMSExpireDate }).FirstOrDefault())
                .ToList();

            // Ascending order puts the nearest expiry first. Licences that have already expired
            // have negative values, so they come before valid ones.
            return licenses
                .Select(p => new
                {
                    p.VehicleId,
                    p.PlateNo,
                    p.LicenseNumber,
                    ExpireDate = p.UTCMSExpireDate,
                    RemainingDays = RemainingDays(p.UTCMSExpireDate.Value)
                })
                .OrderBy(p => p.RemainingDays)
                .ToList();
        }

        public static async Task<object> GetNavyDashboardElementAsync()
        {
            // FirstOrDefaultAsync yields null when the procedure returns no row.
            return await NavyDashboardElementQuery(DbInstance).FirstOrDefaultAsync();
        }

        public static async Task<object> GetHolderDashboardElementAsync()
        {
            return await HolderDashboardElementQuery(DbInstance).FirstOrDefaultAsync();
        }

        /// <summary>نمودار روزانه تعداد باربرگ های کاربر جاری در یک ماه شمسی، به تفکیک درگاه (موبایل، USSD، وب).</summary>
        public static object GetChartNavy(int year, int month, int navyType, int plateType)
        {
            var db = DbInstance;
            // ToList executes the procedure at once, so the caller gets a materialised list.
            return db.Database.SqlQuery<spGetNavyCountVoucherChart_Result>(
                "exec dbo.spGetNavyCountVoucherChart @userName, @year, @month, @navyType, @plateType",
                Parameter("@userName", SqlDbType.NVarChar, CurrentUser.CurrentUserInfo.UserName),
                Parameter("@year", SqlDbType.Int, year),
                Parameter("@month", SqlDbType.Int, month),
                Parameter("@navyType", SqlDbType.Int, navyType),
                Parameter("@plateType", SqlDbType.Int, plateType)).ToList();
        }

        /// <summary>نمودار روزانه تعداد باربرگ های شرکت کاربر جاری در یک ماه شمسی، به تفکیک درگاه (موبایل، USSD، وب).</summary>
        public static object GetChartHolder(int year, int month, int navyType, int plateType)
        {
            var db = DbInstance;
            return db.Database.SqlQuery<spGetHolderCountVoucherChart_Result>(
                "exec dbo.spGetHolderCountVoucherChart @licenseOwnerId, @year, @month, @navyType, @plateType",
                Parameter("@licenseOwnerId", SqlDbType.Int, CurrentLicenseOwnerId(db)),
                Parameter("@year", SqlDbType.Int, year),
                Parameter("@month", SqlDbType.Int, month),
                Parameter("@navyType", SqlDbType.Int, navyType),
                Parameter("@plateType", SqlDbType.Int, plateType)).ToList();
        }

        /// <summary>تعداد روزانه باربرگ ها در بازه؛ برای دارنده پروانه باربرگ های شرکت او و برای ناوگان باربرگ های صادر شده توسط او.</summary>
        public static object GetListCountVoucher(DateTime fromDate, DateTime toDate)
        {
            var db = DbInstance;
            var from = fromDate.Date;
            // The upper bound is exclusive. A toDate at 08:00 becomes the next midnight, so
            // vouchers at any time on toDate still count. A fromDate at 10:30 becomes its own
            // midnight.
            var to = toDate.Date.AddDays(1);
            var q = db.VoucherInformations.AsNoTracking().Where(p => p.IsDeleted != true && p.VoucherDate >= from && p.VoucherDate < to);

            // Users in any other group get no extra filter, so every voucher in the range is
            // counted.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case HolderSecurityGroupId:
                    var companyId = CurrentLicenseOwnerId(db);
                    q = q.Where(p => p.CompanyId == companyId);
                    break;
                case NavySecurityGroupId:
                    var userName = CurrentUser.CurrentUserInfo.UserName;
                    q = q.Where(p => p.RequestedByUserName == userName);
                    break;
            }

            // TruncateTime groups by calendar day inside SQL. The query is returned without being
            // run and executes only when the caller enumerates it.
            return q.GroupBy(p => DbFunctions.TruncateTime(p.VoucherDate))
                .Select(g => new { VoucherDate = g.Key, Count = g.Count() })
                .OrderBy(p => p.VoucherDate);
        }

        /// <summary>
        /// The query is returned unexecuted so that the caller picks how to run it, for example
        /// with FirstOrDefaultAsync.
        /// </summary>
        internal static DbRawSqlQuery<spGetNavyDashboardElement_Result> NavyDashboardElementQuery(ElrarelEntities db)
        {
            return db.Database.SqlQuery<spGetNavyDashboardElement_Result>(
                "exec dbo.spGetNavyDashboardElement @userName",
                Parameter("@userName", SqlDbType.NVarChar, CurrentUser.CurrentUserInfo.UserName));
        }

        internal static DbRawSqlQuery<spGetHolderDashboardElement_Result> HolderDashboardElementQuery(ElrarelEntities db)
        {
            return db.Database.SqlQuery<spGetHolderDashboardElement_Result>(
                "exec dbo.spGetHolderDashboardElement @licenseOwnerId",
                Parameter("@licenseOwnerId", SqlDbType.Int, CurrentLicenseOwnerId(db)));
        }

        /// <summary>شناسه شرکت (دارنده پروانه) کاربر جاری؛ 0 اگر شرکتی ندارد.</summary>
        internal static int CurrentLicenseOwnerId(ElrarelEntities db)
        {
            var userName = CurrentUser.CurrentUserInfo.UserName;
            // FirstOrDefault on an int yields 0 when no company matches. If several rows match, no
            // order is given, so any one of them may be returned.
            return db.Companies.AsNoTracking()
                .Where(p => p.UserName == userName && p.IsDeleted != true)
                .Select(p => p.CompanyId)
                .FirstOrDefault();
        }

        internal static SqlParameter Parameter(string name, SqlDbType type, object value)
        {
            // ADO.NET treats a SqlParameter whose Value is null as not supplied. Mapping null to
            // DBNull.Value sends SQL NULL instead.
            return new SqlParameter(name, type) { Value = value ?? DBNull.Value };
        }

        private static int RemainingDays(DateTime expireDate)
        {
            // Time of day is dropped on both sides. An expiry today gives 0, yesterday gives -1,
            // and ten days ahead gives 10.
            return (expireDate.Date - DateTime.Today).Days;
        }
    }
}
