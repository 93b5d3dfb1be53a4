/*
 * Reads driver licensing data through the shared DbInstance context, and each of the three lookups
 * returns null when its id is not positive. The first joins a driver to their license rows and
 * adds the ids of vehicles that are assigned to that driver and owned by the signed-in user. The
 * other two read the licensing view by license id: one returns every matching row asynchronously,
 * the other only the first.
 */
using Elrarel.Web.DAL;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        /// <summary>
        /// گرفتن لیست مجوز های راننده -اختصاصی سرویس آزمون
        /// </summary>
        /// <param name="driverId"></param>
        /// <returns></returns>
        public static object GetDriverLicensesInQuery(int driverId)
        {
            var db = DbInstance;
            if (driverId > 0)
            {
                // The signed-in user's vehicle ids are loaded first so that AssignedVehicles lists
                // only assignments to that user's vehicles; a user who owns no vehicles gets an
                // empty list.
                var currentVehicleIds = db.Vehicles.Where(x => x.OwnerUserName == Share.Security.CurrentUser.CurrentUserInfo.UserName).Select(x => x.VehicleId).ToList();

                // The join yields one pair per license of the driver, and ToList runs the
                // projection in memory. Because FirstOrDefault stops after one element, only the
                // first pair is projected and only one VehicleDrivers query runs. For example, a
                // driver with licenses A and B gets whichever pair the database returns first. A
                // driver with no license rows gets null.
                var result = db.Drivers.Join(db.DriverLicensing, driver => driver.DriverId, license => license.DriverId, (driver, license) => new  { driver, license })
                            .Where(h => h.driver.DriverId == driverId)
                            .ToList()
                            .Select(x => new
                            {
                                BirthDate = x.driver.BirthDate,
                                DrivingLicenseNumber = x.driver.DrivingLicenseNumber,
                                InsuranceNumber = x.driver.InsuranceNumber,
                                SelftInsuranceTypeId = x.driver.SelftInsuranceTypeId,
                                CertificateP1 = x.driver.CertificateP1,
                                CertificateP2 = x.driver.CertificateP2,
                                CertificateP3 = x.driver.CertificateP3,
                                CertificateVIP = x.driver.CertificateVIP,
                                PostalCode = x.driver.PostalCode,
                                DrivingLicenseValidationPeriodId = x.driver.DrivingLicenseValidationPeriodId,
                                Name = x.driver.Name,
                                Family = x.driver.Family,
                                BirthPlaceCityCode = x.driver.BirthPlaceCityCode,
                                BirthPlaceCityId = x.driver.BirthPlaceCityId,
                                BirthPlaceStateId = x.driver.BirthPlaceStateId,
                                DriverLicenseId = x.license.DriverLicenseId,
                                MunicipalityCode = x.license.MunicipalityCode,
                                MobileNumber = x.driver.MobileNumber,
                                LicenseNumber = x.license.LicenseNumber,
                                NationalCode = x.driver.NationalCode,
                                AssignedVehicles = db.VehicleDrivers.Where(assign => assign.DriverId == driverId && currentVehicleIds.Contains(assign.VehicleId) ).Select(assign => assign.VehicleId).ToList()
                            })
                            .FirstOrDefault();
                return result;
            }
            return null;
        }
        /// <summary>
        /// گرفتن مجوز راننده
        /// </summary>
        /// <param name="driverLicenseId"></param>
        /// <returns></returns>
        public static async Task<object> GetDriverLicensingByDriverLicenseIdAsync(int driverLicenseId)
        {
            var db = DbInstance;
            if (driverLicenseId > 0)
            {
                // All view rows for the license id come back as a list, which is empty rather than
                // null when none match.
                var result = await db.vwDriverLicensing.Where(p => p.DriverLicenseId == driverLicenseId).ToListAsync();
                return result;
            }
            return null;
        }


        /// <summary>
        /// گرفتن لیست پایه های مجوز راننده
        /// </summary>
        /// <param name="driverLicenseId"></param>
        /// <returns></returns>
        public static object GetDriverLicensingRequestFleetTypes(int driverLicenseId)
        {
            var db = DbInstance;
            if (driverLicenseId > 0)
            {
                // Only the first matching view row is returned, or null when none match.
                return db.vwDriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);
            }
            return null;
        }
    }
}
