/*
 * Lists the drivers linked to the current user's vehicles, with basic identity and contact fields.
 * It works in three sequential queries: first the ids of the user's vehicles, then the drivers
 * validly assigned to them, then a join of Drivers with DriverLicensing limited to those drivers.
 * The result can be narrowed by a search text.
 */
using Elrarel.Models;
using Elrarel.Web.DAL;
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Threading.Tasks;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share.Security;
using System.Data.Entity;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        

        #region ============   [ GetDriverLicensingListForInfoTriptick ]

        public async Task<object> GetDriverLicensingListForInfoTriptick(int? yearOfProduction, int? manufactureId,
             bool? enableOnlineApproval, DateTime? lastApprovalDate, int? licenseStatueId, DateTime? currentDate, string searchValue)
        {
            var context = DbInstance;
            // A vehicle counts when its OwnerUserName is the current user's name or its
            // RequestByUser is the current office username.
            var ownerVehicleIds = await context.Vehicles.Where(v => v.OwnerUserName == CurrentUser.CurrentUserInfo.UserName || v.RequestByUser == CurrentUser.CurrentUserInfo.OfficeUsername).Select(v => v.VehicleId).ToListAsync();
            var ownerDriverIds = await context.VehicleDrivers.Where(da => ownerVehicleIds.Contains(da.VehicleId) && da.IsValid == true).Select(x => x.DriverId).Distinct().ToListAsync();
            // The join yields one row per licence, so a driver appears once for each licence not
            // in status 3. A driver whose only licences are in status 3 drops out.
            var query = context.Drivers.Join(context.DriverLicensing, license => license.DriverId, driver => driver.DriverId, (D, DL) => new { DriverLicensings = DL, Drivers = D })
                .Where(x => x.DriverLicensings.LicenseStatusId != 3)
                .Where(x => ownerDriverIds.Contains(x.Drivers.DriverId))
                .Select(d => new
                {
                    d.Drivers.DriverId,
                    FullName = d.Drivers.Name + " " + d.Drivers.Family,
                    d.Drivers.NationalCode,
                    Mobile = d.Drivers.MobileNumber,
                    d.Drivers.BirthDate,
                    d.Drivers.DrivingLicenseNumber,
                }).AsQueryable();
            // Search matches a substring of the national code, the full name (name, space, family)
            // or the mobile number. A null or empty value leaves the list unfiltered.
            if (!string.IsNullOrEmpty(searchValue))
                query = query.Where(d => d.NationalCode.Contains(searchValue) || d.FullName.Contains(searchValue) || d.Mobile.Contains(searchValue));

            return await query.ToListAsync();
        }
        #endregion
    }
}
