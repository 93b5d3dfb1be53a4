/*
 * Builds lists of vehicle ids that a user may reach by composing Entity Framework queries over the
 * Vehicles table and the vwCompanyVehiclesAccessIds and vwDriverVehiclesAccessIds views. Most
 * methods branch on the signed-in user's SecurityGroupId and UserName from
 * CurrentUser.CurrentUserInfo, while GetUserVehicleAccessIdsByUserName takes the user name as an
 * argument. In every method the VehiclesAccess_AllowWithoutLicensing setting can switch off the
 * vehicle license filter before any query is built.
 * GetCurrentUserVehicleAccessIdsForAnyProductByPlate reuses GetCurrentUserVehicleAccessIdsByPlate
 * for groups 6 and 7, and for group 7 merges in rows from the driver view. Queries are
 * no-tracking, are narrowed by chained Where calls and run only at ToList.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using static Elrarel.Web.Share.SystemSettings;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Elrarel.Security.Services
{
    public class VehiclesAccessService
    {
        /// <summary>
        /// Each read of this property constructs a new context, so each method call queries through
        /// its own context instance.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Security group ids with no case in the switch fall through and get an empty list.
        /// </summary>
        public static List<int> GetCurrentUserVehicleAccessIdsByPlate(bool filterByValidVehicleLicense, bool filterByValidCompanyLicense = false, string companyUserName = "", int plateNo = 0)
        {
            var Db = DbInstance;

            List<int> vehicleIds = new List<int>();
            var query = new List<vwCompanyVehiclesAccessIds>();

            // The database setting overrides the caller: if the caller passes true and the setting
            // is true, no vehicle license status filter is applied.
            if (filterByValidVehicleLicense && DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
                filterByValidVehicleLicense = false;

            // Visibility depends on the current user's security group, and each group reads a
            // different source with a different username match.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                //فقط نمایش برای مدیران فعالیت های مرتبط با خانواده خودروهای کاربر
                case 1:
                case 2:
                case 5:
                case 9:
                case 10:
                case 11:
                case 12:
                    // When the company license flag is set, these groups see only view rows with
                    // company license status 2 whose vehicle user or company user is the current
                    // user. Otherwise they get every non-deleted vehicle, with no username
                    // restriction.
                    if (filterByValidCompanyLicense)
                    {
                        var query2 = Db.vwCompanyVehiclesAccessIds.Where(p => p.IsDeleted != true && p.CompanyLicenseStatusId == 2
                                        && (p.VehicleUserName == CurrentUser.CurrentUserInfo.UserName
                                        || p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName
                                        )).AsNoTracking().AsQueryable();
                        // A plateNo of 0 means no plate filter, so the default argument returns
                        // all matching vehicles.
                        if (plateNo != 0)
                            query2 = query2.Where(p => p.PlateNo == plateNo);
                        if (filterByValidVehicleLicense)
                            query2 = query2.Where(p => p.VehicleLicenseStatusId == 2);
                        // Distinct keeps each VehicleId once even if several view rows name it.
                        return query2.Select(p => p.VehicleId).Distinct().ToList();
                    }
                    else
                    {
                        var query3 = Db.Vehicles.Where(p => p.IsDeleted != true).AsNoTracking().AsQueryable();
                        if (plateNo != 0)
                            query3 = query3.Where(p => p.PlateNo == plateNo);
                        if (filterByValidVehicleLicense)
                            query3 = query3.Where(p => p.LicenseStatusId == 2);
                        // This list comes straight from Vehicles rows and has no Distinct step.
                        return query3.Select(p => p.VehicleId).ToList();
                    }

                //مشترک برای همه لایسنس دهندگان
                case 6:
                    // Group 6 ignores filterByValidCompanyLicense and matches the current user as
                    // either the vehicle user or the company user in the view.
                    var query4 = Db.vwCompanyVehiclesAccessIds.Where(p => p.IsDeleted != true
                                    && (p.VehicleUserName == CurrentUser.CurrentUserInfo.UserName 
                                    || p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName
                                    )).AsNoTracking().AsQueryable();
                    if (plateNo != 0)
                        query4 = query4.Where(p => p.PlateNo == plateNo);
                    if (filterByValidVehicleLicense)
                        query4 = query4.Where(p => p.VehicleLicenseStatusId == 2);
                    return query4.Select(p => p.VehicleId).Distinct().ToList();

                case 7:
                    // Group 7 reads the Vehicles table and matches only on OwnerUserName.
                    var query5 = Db.Vehicles.Where(p => p.IsDeleted != true && p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).AsNoTracking().AsQueryable();
                    if (plateNo != 0)
                        query5 = query5.Where(p => p.PlateNo == plateNo);
                    if (filterByValidVehicleLicense)
                        query5 = query5.Where(p => p.LicenseStatusId == 2);
                    return query5.Select(p => p.VehicleId).Distinct().ToList();
            }
            // Reached only for group ids that match no case, so the result is empty.
            return vehicleIds;
        }

        /// <summary>
        /// Works like GetCurrentUserVehicleAccessIdsByPlate, but a nonzero plateNo also requires
        /// VIN to equal vin. With plateNo 0 the vin argument is not used, so plateNo 0 with any vin
        /// applies neither filter.
        /// </summary>
        public static List<int> GetCurrentUserVehicleAccessIdsByPlateVin(bool filterByValidVehicleLicense, bool filterByValidCompanyLicense = false, string companyUserName = "", int plateNo = 0, string vin = "")
        {
            var Db = DbInstance;

            List<int> vehicleIds = new List<int>();
            var query = new List<vwCompanyVehiclesAccessIds>();

            if (filterByValidVehicleLicense && DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
                filterByValidVehicleLicense = false;

            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                //فقط نمایش برای مدیران فعالیت های مرتبط با خانواده خودروهای کاربر
                case 1:
                case 2:
                case 5:
                case 9:
                case 10:
                case 11:
                case 12:
                    if (filterByValidCompanyLicense)
                    {
                        var query2 = Db.vwCompanyVehiclesAccessIds.Where(p => p.IsDeleted != true && p.CompanyLicenseStatusId == 2
                                        && (p.VehicleUserName == CurrentUser.CurrentUserInfo.UserName
                                        || p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName
                                        )).AsNoTracking().AsQueryable();
                        if (plateNo != 0)
                            query2 = query2.Where(p => p.PlateNo == plateNo && p.VIN == vin);
                        if (filterByValidVehicleLicense)
                            query2 = query2.Where(p => p.VehicleLicenseStatusId == 2);
                        return query2.Select(p => p.VehicleId).Distinct().ToList();
                    }
                    else
                    {
                        var query3 = Db.Vehicles.Where(p => p.IsDeleted != true).AsNoTracking();
                        if (plateNo != 0)
                            query3 = query3.Where(p => p.PlateNo == plateNo && p.VIN == vin);
                        if (filterByValidVehicleLicense)
                            query3 = query3.Where(p => p.LicenseStatusId == 2);
                        return query3.Select(p => p.VehicleId).ToList();
                    }

                //مشترک برای همه لایسنس دهندگان
                case 6:
                    var query4 = Db.vwCompanyVehiclesAccessIds.Where(p => p.IsDeleted != true
                                    && (p.VehicleUserName == CurrentUser.CurrentUserInfo.UserName
                                    || p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName
                                    )).AsNoTracking().AsQueryable();
                    if (plateNo != 0)
                        query4 = query4.Where(p => p.PlateNo == plateNo && p.VIN == vin);
                    if (filterByValidVehicleLicense)
                        query4 = query4.Where(p => p.VehicleLicenseStatusId == 2);
                    return query4.Select(p => p.VehicleId).Distinct().ToList();

                case 7:
                    var query5 = Db.Vehicles.Where(p => p.IsDeleted != true && p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName).AsNoTracking().AsQueryable();
                    if (plateNo != 0)
                        query5 = query5.Where(p => p.PlateNo == plateNo && p.VIN == vin);
                    if (filterByValidVehicleLicense)
                        query5 = query5.Where(p => p.LicenseStatusId == 2);
                    return query5.Select(p => p.VehicleId).Distinct().ToList();
            }
            return vehicleIds;
        }

        /// <summary>
        /// وقتی برای نمایش مانیتورینگ خودرو نمایش کلیه خودروهای کاربر فعلی مشخص نیست برای این متد ارائه می شود
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="filterByValidVehicleLicense">درصورتی که خودرو دارای مجوز نباشد فیلتر می شود</param>
        /// <param name="filterByValidCompanyLicense">در صورتی که برای شرکت مالک خودرو مجوز فعال نباشد خودرو فیلتر می شود</param>
        /// <returns></returns>
        public static List<int> GetUserVehicleAccessIdsByUserName(string userName, bool filterByValidVehicleLicense, bool filterByValidCompanyLicense = false)
        {
            // There is no switch on security group here: every caller gets view rows where the
            // given userName is the vehicle user or the company user, whatever group the signed-in
            // user is in.
            var Db = DbInstance;

            List<int> vehicleIds = new List<int>();
            var query = new List<vwCompanyVehiclesAccessIds>();

            if (filterByValidVehicleLicense && DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
                filterByValidVehicleLicense = false;

            var query2 = Db.vwCompanyVehiclesAccessIds.Where(p => p.IsDeleted != true
                                && (p.VehicleUserName == userName
                                || p.CompanyUserName == userName
                                )).AsNoTracking().AsQueryable();

            if (filterByValidVehicleLicense)
                query2 = query2.Where(p => p.VehicleLicenseStatusId == 2);
            // Unlike the group-based methods, the company license check is an optional extra Where
            // on the same view query rather than a choice between sources.
            if (filterByValidCompanyLicense)
                query2 = query2.Where(p => p.CompanyLicenseStatusId == 2);

            // Without Distinct, a VehicleId appears once for each matching view row.
            return query2.Select(p => p.VehicleId).ToList();
        }

        /// <summary>
        /// دسترسی ها را برای استفاده توسط هر محصول این پلتفرم پوشش می دهد
        /// </summary>
        /// <returns></returns>
        public static List<int> GetCurrentUserVehicleAccessIdsForAnyProductByPlate(int plateNo = 0, int companyId = 0, int driverId = 0)
        {
            // All three license filters start as true, and only the vehicle filter can be cleared
            // by the database setting below.
            var filterByValidVehicleLicense = true;
            var filterByValidCompanyLicense = true;
            var filterByValidDriverLicense = true;

            var Db = DbInstance;

            List<int> vehicleIds = new List<int>();
            var query = new List<vwCompanyVehiclesAccessIds>();

            if (filterByValidVehicleLicense && DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
                filterByValidVehicleLicense = false;

            // Only groups 12, 6 and 7 are handled, and any other group ends with an empty list.
            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                //مشترک برای همه لایسنس دهندگان
                case 12:
                    if (filterByValidCompanyLicense)
                    {
                        // Group 12 gets the view rows tied to its username as vehicle or company
                        // user, with company license status 2.
                        var query2 = Db.vwCompanyVehiclesAccessIds.Where(p => p.IsDeleted != true && p.CompanyLicenseStatusId == 2
                                        && (p.VehicleUserName == CurrentUser.CurrentUserInfo.UserName
                                        || p.CompanyUserName == CurrentUser.CurrentUserInfo.UserName
                                        )).AsNoTracking().AsQueryable();
                        if (plateNo != 0)
                            query2 = query2.Where(p => p.PlateNo == plateNo);
                        if (filterByValidVehicleLicense)
                            query2 = query2.Where(p => p.VehicleLicenseStatusId == 2);
                        return query2.Select(p => p.VehicleId).Distinct().ToList();
                    }
                    else
                    {
                        var query3 = Db.Vehicles.Where(p => p.IsDeleted != true).AsNoTracking().AsQueryable();
                        if (plateNo != 0)
                            query3 = query3.Where(p => p.PlateNo == plateNo);
                        if (filterByValidVehicleLicense)
                            query3 = query3.Where(p => p.LicenseStatusId == 2);
                        return query3.Select(p => p.VehicleId).ToList();
                    }

                case 6:
                    // The called method switches on the same security group, so this lands in its
                    // group 6 branch, which ignores the company license flag.
                    return GetCurrentUserVehicleAccessIdsByPlate(filterByValidVehicleLicense, filterByValidCompanyLicense, companyUserName: "", plateNo: plateNo);

                case 7:
                    // The called method's group 7 branch supplies the vehicles this user owns.
                    // Driver assignments are then added to the same list.
                    vehicleIds.AddRange(GetCurrentUserVehicleAccessIdsByPlate(filterByValidVehicleLicense, filterByValidCompanyLicense, companyUserName: "", plateNo: plateNo));
                    // Driver view rows are matched on DrierUserName, the column name as it appears
                    // in the view.
                    var query7 = Db.vwDriverVehiclesAccessIds.Where(p => p.IsDeleted != true && p.DrierUserName == CurrentUser.CurrentUserInfo.UserName).AsNoTracking().AsQueryable();
                    if (plateNo != 0)
                        query7 = query7.Where(p => p.PlateNo == plateNo);
                    // Driver license status 2 is always required here, because no setting clears
                    // this flag.
                    if (filterByValidDriverLicense)
                        query7 = query7.Where(p => p.DriverLicenseStatusId == 2);
                    if (filterByValidVehicleLicense)
                        query7 = query7.Where(p => p.VehicleLicenseStatusId == 2);
                    // At this point the list can hold the same id from both sources.
                    vehicleIds.AddRange(query7.Select(p => p.VehicleId).ToList());
                    break;
            }
            // Distinct merges the owned and driven vehicle lists, so if vehicle 15 is both owned
            // and driven by the user it is returned once.
            return vehicleIds.Distinct().ToList();
        }

    }
}
