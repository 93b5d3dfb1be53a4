/*
 * Looks up drivers and driver–vehicle pairs in database views through the shared DbInstance
 * context, filtering by vehicle, plate number, national code or the current user. Where licensing
 * matters, DbSettingItems.DriverAccess_AllowWithoutLicensing decides whether only licensing rows
 * with LicenseStatusId 2 count. GetDriverByVehicleGuid turns a GUID into an id through CCar and
 * hands off to GetDriverByVehicleId. For some security groups, the current user's own national
 * identifier replaces the caller's filter. Results come back as anonymous projections, raw queries
 * or a ServiceResult wrapper.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Elrarel.Monitoring;
using System.Threading.Tasks;
using static Elrarel.Web.Share.SystemSettings;
using System.Net.Http;
using static Elrarel.Web.Share.Const;
using VR = Elrarel.Web.Controllers.CControllers;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {

        public static object GetDriverByVehicleId(int vehicleId)
        {
            // Materializes the driver ids of valid assignments for this vehicle; a driver listed
            // twice here is looked up, and can be added, twice.
            var dbQuery = DbInstance.vwVehicleDrivers.AsNoTracking().Where(p => p.VehicleId == vehicleId && p.IsValid == true).Select(p => new { p.DriverId }).ToList();
            var dataQuery = new List<vwDriverLicensing>();
            foreach (var item in dbQuery)
            {
                // Newest LicenseDate comes first, so FirstOrDefault below picks the latest
                // licensing row, or the latest with status 2 when the filter applies; this runs
                // one query per driver.
                var lag = DbInstance.vwDriverLicensing.OrderByDescending(p => p.LicenseDate).Where(p => p.DriverId == item.DriverId).AsQueryable();
                if (!DbSettingItems.DriverAccess_AllowWithoutLicensing)
                {
                    lag = lag.Where(p => p.LicenseStatusId == 2).AsQueryable();
                }
                var firstItem = lag.FirstOrDefault();
                // Drivers with no qualifying licensing row are left out of the result.
                if (firstItem!=null)
                    dataQuery.Add(firstItem);
            }
            // ShowText joins the full name, national code and license expiry date; this projection
            // runs in memory over the list built above.
            var result = dataQuery.Select(p => new { NationalCode = p.NationalCode, MobileNumber = p.MobileNumber, FullName = p.FullName, ShowText = p.FullName + " ( " + p.NationalCode + " - تاریخ انقضای پروانه : " + p.UTCMSExpireDate + " ) " });
            return result;

        }
        public static object GetDriverByVehicleGuid(string vehicleGuid) {
            var vehicleId = CCar.VehicleGuidToId(vehicleGuid);
            // A -1 id from CCar gives null without querying drivers.
            if (vehicleId == -1) { return null; }
            return GetDriverByVehicleId(vehicleId);
        }
        public static object GetAllDriverVehicles(string plateNo, string nationalCodeId, int vehicleId)
        {
            var result = DbInstance.vwVehicleDrivers.AsQueryable().Where(p => p.VehicleIsDeleted != true && p.DriverIsDeleted != true);
            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // The plate filter compares numbers, so the text is converted before it goes into
                // the query.
                var intPlateNo = plateNo.ToInt32();
                result = result.Where(v => v.PlateNo == intPlateNo);
            }
            switch (Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                // Users in groups 6 or 7 get null if they pass a vehicleId, and their national
                // code filter is forced to their own NationalId, or NationalCode when NationalId
                // is blank. They then see only rows where they are the driver or the owner.
                case 6:
                case 7:
                    if (vehicleId != 0) { return null; }
                    nationalCodeId = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.NationalId.IsNullOrEmptyOrWhiteSpace() ? Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.NationalCode : Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.NationalId;
                    break;
                default:
                    break;
            }

            if (!nationalCodeId.IsNullOrEmptyOrWhiteSpace())
            {
                result = result.Where(v => v.DriverNationalCode == nationalCodeId || v.VehicleOwnerNationalCode == nationalCodeId);
            }
            if (vehicleId != 0)
            {
                result = result.Where(v => v.VehicleId == vehicleId);
            }
            // The returned query is not run until it is enumerated by the caller.
            return result.Where(p => p.VehicleIsDeleted != true && p.DriverIsDeleted != true).Select(v => new
            {
                v.VehicleDriverId,
                v.VIN,
                v.System,
                v.StyleTip,
                v.VehicleOwnerFullName,
                v.VehicleOwnerNationalCode,
                v.CarUsageTitle,
                v.CarCategoryTitle,
                v.IsUtcmsUpdated,
                v.LicenseStatusTitle,
                v.DriverFullName,
                v.DriverNationalCode,
                v.DriverCertificates,
                v.DriverLicenseStatusTitle,
                v.MISPlate,
                v.VehicleIsDeleted,
                v.DriverIsDeleted
            });
        }

        public static object GetAllDriverVehicles(string plateNo)
        {
            // Limited to valid assignments whose driver user name is the current user's; the query
            // is returned unprojected and unexecuted.
            var result = DbInstance.vwVehicleDrivers.AsQueryable().Where(dv => dv.DriverUserName == Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName && dv.IsValid == true);
            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                var intPlateNo = plateNo.ToInt32();
                result = result.Where(v => v.PlateNo == intPlateNo);
            }
            return result;
        }
        public static async Task<ServiceResult> GetDriverByUserNameOrNationalCodeAsync(string searchValue)
        {
            var db = DbInstance;
            // The search text is matched against both the national code and the user name, so
            // several rows can come back.
            var selectedLics = db.vwDriverLicensing.AsNoTracking().Where(p => p.NationalCode == searchValue || p.UserName == searchValue).ToList();
            if (!selectedLics.Any())
            {
                return ServiceResult.GetUnSuccessful("راننده ای با این کد ملی یا نام کاربری یافت نشد");
            }
            if (!DbSettingItems.DriverAccess_AllowWithoutLicensing)
            {
                // One row with status 2 is enough to pass.
                if (!selectedLics.Any(p => p.LicenseStatusId == 2))
                {
                    return ServiceResult.GetUnSuccessful("راننده مورد نظر داری پروانه اشتغال معتبر نمی باشد");
                }
            }
            // The user name, first name and last name all come from the first matching row, even
            // if the matches belong to different users.
            var selectedUserName = selectedLics[0].UserName;
            // Distinct ids keep the Contains list short when it is used to filter Vehicles below.
            var vehicleAccessIds = db.vwDriverVehiclesAccessIds.Where(p => p.DrierUserName == selectedUserName).Select(p => p.VehicleId).Distinct().ToList();
            var result = new
            {
                CurrentUser = new
                {
                    UserName = selectedLics[0].UserName,
                    FirstName = selectedLics[0].Name,
                    LastName = selectedLics[0].Family,
                },
                VehicleGUIDs = db.Vehicles.AsNoTracking().Where(p => vehicleAccessIds.Contains(p.VehicleId)).Select(p => p.VehicleGUID).ToList()
            };
            // On success the payload holds the driver's names and the GUIDs of every vehicle they
            // can access.
            return ServiceResult.GetSuccessful(MESSAGE_SUCCESS, result);
        }



    }
}
