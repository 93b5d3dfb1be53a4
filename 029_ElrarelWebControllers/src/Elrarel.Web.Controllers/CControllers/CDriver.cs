/*
 * Reads and edits driver licensing records for the signed-in user through the shared DbInstance
 * context, scoping most queries by the current user's user name, national code or security group.
 * Save and UpdatAsynce run the same pipeline: check the request id, load the licensing row,
 * confirm identity through the civil registry proxy, copy fields onto both the licensing row and
 * the matching Drivers row, then rewrite the driver's vehicle links inside one transaction. The
 * list methods return deferred IQueryable results, so their filters run in the database only when
 * the caller enumerates them. Cancellation goes to the remote licence service first and changes
 * the local status only after that call reports success.
 */
using Elrarel.Customize.Ralmera;
using Elrarel.FileManager;
using Elrarel.Monitoring;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Payment;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms;
using Elrarel.Utcms.Services;
using Elrarel.Utility;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using static System.Net.WebRequestMethods;


namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        /// <summary>
        /// Builds id/text pairs for every vehicle in vwLicensing owned by the current user; ToList
        /// runs the query first, so the label concatenation happens in memory rather than being
        /// translated to SQL.
        /// </summary>
        public static object GetVehiclesInquery()
        {
            // Label format is System, two spaces, StyleTip, then the plate wrapped in parentheses.
            var CurrentDriver = DbInstance.vwLicensing.Where(v => v.OwnerUserName == Web.Share.Security.CurrentUser.CurrentUserInfo.UserName).ToList().Select(x => new
            {
                id = x.VehicleId,
                text = x.System + "  " + x.StyleTip + " ( " + x.MISPlate + " ) "
            });
            return CurrentDriver;
        }

        /// <summary>
        /// Returns the same kind of pairs as GetVehiclesInquery, limited to vehicles already linked
        /// to driverId; this label puts the plate after two spaces with no parentheses.
        /// </summary>
        public static object GetDriverVehicleIdsInquery(int driverId)
        {
            // The linked ids are loaded first so the following Contains becomes an IN list over
            // plain values; an empty list yields an empty result.
            var driverVehicleIds = DbInstance.VehicleDrivers.Where(d => d.DriverId == driverId).Select(x => x.VehicleId).ToList();
            // Both conditions must hold, so a vehicle linked to the driver but owned by another
            // user is left out.
            var CurrentDriver = DbInstance.vwLicensing.Where(v => v.OwnerUserName == Web.Share.Security.CurrentUser.CurrentUserInfo.UserName && driverVehicleIds.Contains(v.VehicleId.Value))
                .ToList().Select(x => new
            {
                id = x.VehicleId,
                text = x.System + "  " + x.StyleTip + "  " + x.MISPlate
            });
            return CurrentDriver;
        }
        /// <summary>
        /// Updates a licensing request and its driver from the model, refreshes name and family
        /// from the civil registry, and replaces the driver's links to the current user's vehicles.
        /// Returns a ServiceResult, or the proxy's own result object when the registry lookup
        /// fails.
        /// </summary>
        public static async Task<Object> Save(DriverLicensingViewModel model)
        {
            #region validation 

            // Ids below 1 cannot match a row, so they are rejected before any database or service
            // call.
            if (model.DriverLicenseId < 1)
            {
                return ServiceResult.GetUnSuccessful("اطلاعات یافت نشد !");
            }
            var db = DbInstance;

            /// find current driver
            Web.DAL.DriverLicensing Driver = db.DriverLicensing.Where(x => x.DriverLicenseId == model.DriverLicenseId).FirstOrDefault();

            // A missing licensing row stops the save before the registry is called.
            if (Driver == null)
            {
                return ServiceResult.GetUnSuccessful("کد ملی  یافت نشد !");
            }

            // The birth date is formatted with the current culture's short date pattern and its
            // slashes are removed, so a date shown as yyyy/MM/dd becomes the eight-digit integer
            // yyyyMMdd sent to the registry. An empty BirthDate, or a pattern that leaves
            // non-digits, throws here, outside the try block.
            string shamsi = model.BirthDate.Value.ToShortDateString().Replace("/", "");

            // The registry lookup uses the trimmed national code; a failed lookup is returned
            // unchanged so its message reaches the caller.
            var nationalService = await ProxyServices.Services.GsbProxyService.SabtAhval_PersonInfoAsync(int.Parse(shamsi), model.NationalCode.Trim());
            if (nationalService.IsSuccessful == false)
            {
                return nationalService;
            }

            // ReturnValue holds JSON; the deserialized FirstName and LastName later overwrite the
            // driver's stored name.
            var civilResult = JsonConvert.DeserializeObject<Elrarel.ValsaVanAPIProxy.Models.NationalCodeServiceResultModel>(nationalService.ReturnValue.ToString());

            #endregion

            PersianCalendar pDate = new PersianCalendar();
            // Keeps the first two digits of the current Persian-calendar year, the century part of
            // a four-digit year.
            var year = pDate.GetYear(DateTime.Now).ToString().Substring(0, 2);

            Driver.BirthDate = model.BirthDate;
            Driver.BirthPlaceCityId = model.BirthPlaceCityId;
            Driver.BirthPlaceStateId = model.BirthPlaceStateId;
            // The city code is looked up by city id; an unknown id leaves it null.
            Driver.BirthPlaceCityCode = db.ProvinceCities.Where(x => x.CityId == model.BirthPlaceCityId).Select(x => x.CodeMapper).FirstOrDefault();
            Driver.MobileNumber = model.MobileNumber;
            // The licence number is those two digits followed by the trimmed national code, so a
            // ten-digit code yields a twelve-character number.
            Driver.LicenseNumber = year + model.NationalCode.Trim();
            Driver.NationalCode = model.NationalCode;

            // The Drivers row is matched by the untrimmed national code from the model; if several
            // rows share it, FirstOrDefault picks one, and only that one is updated and relinked.
            var driver = db.Drivers.FirstOrDefault(x => x.NationalCode == model.NationalCode);
            if (driver == null)
            {
                return ServiceResult.GetUnSuccessful("کد ملی  یافت نشد !");
            }
            driver.BirthDate = model.BirthDate;
            driver.BirthPlaceCityId = model.BirthPlaceCityId;
            driver.BirthPlaceStateId = model.BirthPlaceStateId;
            driver.BirthPlaceCityCode = db.ProvinceCities.Where(x => x.CityId == model.BirthPlaceCityId).Select(x => x.CodeMapper).FirstOrDefault();
            driver.MobileNumber = model.MobileNumber;
            driver.NationalCode = model.NationalCode;
            driver.Name = civilResult.FirstName;                
            driver.Family = civilResult.LastName;

            List<Web.DAL.VehicleDrivers> VehicleDrivers = new List<Web.DAL.VehicleDrivers>();
            // Everything that follows runs in one transaction, so a rollback at any step undoes
            // the licensing edit, the driver edit and the vehicle links together.
            using (var transaction = db.Database.BeginTransaction())
            {
                // Marking the entry Modified makes Entity Framework write every column of the
                // licensing row, not only the ones assigned above.
                db.Entry(Driver).State = EntityState.Modified;
                try
                {
                    var result = db.SaveChanges();

                    // A zero row count means the licensing row was not written; the transaction is
                    // rolled back and nothing after this point runs.
                    if (result > 0)
                    {
                        
                        db.Entry(driver).State = EntityState.Modified;
                        var driverResult = db.SaveChanges();
                        
                        // A null or empty vehicle list leaves the driver's existing vehicle links
                        // untouched and commits straight away.
                        if (model.VehiclesIds != null && model.VehiclesIds.Count > 0)
                        {
                            
                            // Only vehicles owned by the current user are considered, so links to
                            // other owners' vehicles are neither removed nor created.
                            var currentVehiclesIdList = db.Vehicles.Where(x => x.OwnerUserName == Web.Share.Security.CurrentUser.CurrentUserInfo.UserName)
                                .Select(x => x.VehicleId).ToList();
                            
                            // All of this driver's links to those vehicles are removed and then
                            // rebuilt from the request, which makes the request list the full
                            // replacement set rather than an addition.
                            var driverCarAssignments = db.VehicleDrivers.Where(x => currentVehiclesIdList.Contains(x.VehicleId) && x.DriverId == driver.DriverId).ToList();

                            if (driverCarAssignments != null && driverCarAssignments.Count > 0)
                            {
                                db.VehicleDrivers.RemoveRange(driverCarAssignments);
                            }
                            
                            foreach (var vehicleid in model.VehiclesIds)
                            {
                                // Requested ids the current user does not own are skipped without
                                // notice; a duplicate id in the request adds a link on each
                                // occurrence.
                                if (!currentVehiclesIdList.Contains(vehicleid))
                                    continue;
                                db.VehicleDrivers.Add(new Web.DAL.VehicleDrivers()
                                {
                                    VehicleId = vehicleid,
                                    DriverId = driver.DriverId
                                }
                                );
                            }

                            // This count covers both removals and additions; if it is zero, for
                            // example when every requested id was skipped and no link existed
                            // before, the whole transaction is rolled back, including the
                            // licensing and driver edits.
                            var finalResult = db.SaveChanges();
                            if (finalResult > 0)
                            {
                                transaction.Commit();
                                // The log is written only after commit, so rolled-back attempts
                                // leave no log entry.
                                model.InsertLog();
                                return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                            }
                            else
                            {
                                transaction.Rollback();
                                return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .");
                            }

                        }
                        transaction.Commit();
                        model.InsertLog();
                        return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                    }
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .");
                }
                catch (Exception ex)
                {
                    // Any exception during the saves rolls back and is reported with the generic
                    // failure message; the exception detail is not returned.
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .");
                }
            }
        }
        /// <summary>
        /// Performs the same validation, registry check, field copy and transactional vehicle
        /// relinking as Save, but takes a DriverViewModel; a change to one of the two pipelines is
        /// not reflected in the other.
        /// </summary>
        public static async Task<Object> UpdatAsynce(DriverViewModel model)
        {
            #region validation 

            if (model.DriverLicenseId < 1)
            {
                return ServiceResult.GetUnSuccessful("اطلاعات یافت نشد !");
            }
            var db = DbInstance;

            /// find current driver
            Web.DAL.DriverLicensing Driver = db.DriverLicensing.Where(x => x.DriverLicenseId == model.DriverLicenseId).FirstOrDefault();

            if (Driver == null)
            {
                return ServiceResult.GetUnSuccessful("کد ملی  یافت نشد !");
            }

            // Uses the same culture-dependent yyyyMMdd conversion as Save; it throws outside the
            // try block when the formatted text is not all digits.
            string shamsi = model.BirthDate.Value.ToShortDateString().Replace("/", "");

            /// nationalcode service call 
            var nationalService = await ProxyServices.Services.GsbProxyService.SabtAhval_PersonInfoAsync(int.Parse(shamsi), model.NationalCode.Trim());

            if (nationalService.IsSuccessful == false)
            {
                return nationalService;
            }

            var civilResult = JsonConvert.DeserializeObject<Elrarel.ValsaVanAPIProxy.Models.NationalCodeServiceResultModel>(nationalService.ReturnValue.ToString());

            #endregion

            PersianCalendar pDate = new PersianCalendar();
            var year = pDate.GetYear(DateTime.Now).ToString().Substring(0, 2);

            Driver.BirthDate = model.BirthDate;
            Driver.BirthPlaceCityId = model.BirthPlaceCityId;
            Driver.BirthPlaceStateId = model.BirthPlaceStateId;
            Driver.BirthPlaceCityCode = db.ProvinceCities.Where(x => x.CityId == model.BirthPlaceCityId).Select(x => x.CodeMapper).FirstOrDefault();
            Driver.MobileNumber = model.MobileNumber;
            // The licence number is again the two century digits of the current Persian year plus
            // the trimmed national code.
            Driver.LicenseNumber = year + model.NationalCode.Trim();
            Driver.NationalCode = model.NationalCode;

            var driver = db.Drivers.FirstOrDefault(x => x.NationalCode == model.NationalCode);
            if (driver == null)
            {
                return ServiceResult.GetUnSuccessful("کد ملی  یافت نشد !");
            }
            driver.BirthDate = model.BirthDate;
            driver.BirthPlaceCityId = model.BirthPlaceCityId;
            driver.BirthPlaceStateId = model.BirthPlaceStateId;
            driver.BirthPlaceCityCode = db.ProvinceCities.Where(x => x.CityId == model.BirthPlaceCityId).Select(x => x.CodeMapper).FirstOrDefault();
            driver.MobileNumber = model.MobileNumber;
            driver.NationalCode = model.NationalCode;
            driver.Name = civilResult.FirstName;
            driver.Family = civilResult.LastName;

            List<Web.DAL.VehicleDrivers> VehicleDrivers = new List<Web.DAL.VehicleDrivers>();
            using (var transaction = db.Database.BeginTransaction())
            {
                db.Entry(Driver).State = EntityState.Modified;
                try
                {
                    var result = db.SaveChanges();
                    if (result > 0)
                    {
                        db.Entry(driver).State = EntityState.Modified;
                        var driverResult = db.SaveChanges();

                        // As in Save, an empty vehicle list commits the licensing and driver edits
                        // without touching vehicle links.
                        if (model.VehiclesIds != null && model.VehiclesIds.Count > 0)
                        {

                            var currentVehiclesIdList = db.Vehicles.Where(x => x.OwnerUserName == Web.Share.Security.CurrentUser.CurrentUserInfo.UserName)
                                .Select(x => x.VehicleId).ToList();

                            var driverCarAssignments = db.VehicleDrivers.Where(x => currentVehiclesIdList.Contains(x.VehicleId) && x.DriverId == driver.DriverId).ToList();

                            if (driverCarAssignments != null && driverCarAssignments.Count > 0)
                            {
                                db.VehicleDrivers.RemoveRange(driverCarAssignments);
                            }

                            foreach (var vehicleid in model.VehiclesIds)
                            {
                                if (!currentVehiclesIdList.Contains(vehicleid))
                                    continue;
                                db.VehicleDrivers.Add(new Web.DAL.VehicleDrivers()
                                {
                                    VehicleId = vehicleid,
                                    DriverId = driver.DriverId
                                }
                                );
                            }

                            // A zero count here also rolls back the earlier licensing and driver
                            // writes.
                            var finalResult = db.SaveChanges();
                            if (finalResult > 0)
                            {
                                transaction.Commit();
                                model.InsertLog();
                                return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                            }
                            else
                            {
                                transaction.Rollback();
                                return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .");
                            }

                        }
                        transaction.Commit();
                        model.InsertLog();
                        return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                    }
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .");
                }
                catch (Exception)
                {
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .");
                }
            }
        }

        /// <summary>
        /// Hard-deletes one licensing row by id; this method does not touch the related Drivers or
        /// VehicleDrivers rows.
        /// </summary>
        public static object Delete(int  DriverLicenseId)
        {
            if (DriverLicenseId <= 0)
            {
                return ServiceResult.GetUnSuccessful("خطا در ارسال اطلاعات");
            }

            var db = DbInstance;

            var dLicensing = db.DriverLicensing.FirstOrDefault(x => x.DriverLicenseId == DriverLicenseId);

            if (dLicensing == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد  !");
            }
             

            // Setting the loaded entity's state to Deleted issues the DELETE on SaveChanges, and a
            // positive count confirms that the row was removed.
            db.Entry(dLicensing).State = EntityState.Deleted;
            var result = db.SaveChanges();

            if (result > 0)
            {

                return ServiceResult.GetSuccessful("مورد حذف شد ");
            }

            return ServiceResult.GetUnSuccessful("مورد حذف نشد  !");
        }
        /// <summary>
        /// Returns a deferred query over vwDriverLicensingWithVehiclesCount scoped to the caller:
        /// users in security group 12 see rows their office requested, and everyone else sees only
        /// rows with their own national code.
        /// </summary>
        public static IQueryable GetCurrentDriver(string searchValue)
        {
            var db = DbInstance;
            var drivers = db.vwDriverLicensingWithVehiclesCount.AsQueryable();


            if (Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 12)
            {
                drivers = drivers.Where(p=> p.RequestedBy_OfficeUsername == Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);
            }
            else
            {
                drivers = drivers.Where(p => p.NationalCode == Web.Share.Security.CurrentUser.CurrentUserInfo.NationalCode);
            }
            if (!String.IsNullOrEmpty(searchValue))
            {
                // The search is a substring match on mobile number, full name or national code,
                // applied on top of the scope filter.
                drivers = drivers.Where(x => x.MobileNumber.Contains(searchValue) || x.FullName.Contains(searchValue) || x.NationalCode.Contains(searchValue));
            }

            // The query is not executed here; it runs against the same DbInstance context when the
            // caller enumerates it.
            return drivers;
        }


        /// <summary>
        /// Unlike GetCurrentDriver, this applies no user scoping; only the optional search narrows
        /// vwDriverLicensing.
        /// </summary>
        public static IQueryable GetAllDriver(string searchValue)
        {
            var db = DbInstance;
            var drivers = db.vwDriverLicensing.AsQueryable();
            if (!String.IsNullOrEmpty(searchValue))
            {
                // A substring match on any one of name, family, full name, driving licence number
                // or national code keeps the row.
                drivers = drivers.Where(d => d.Name.Contains(searchValue) || d.Name.Contains(searchValue) || d.Family.Contains(searchValue) || d.FullName.Contains(searchValue) || d.DrivingLicenseNumber.Contains(searchValue) || d.NationalCode.Contains(searchValue) || d.DrivingLicenseNumber.Contains(searchValue));
            }

            return drivers;
        }

        /// <summary>
        /// Builds a deferred licensing query whose scope depends on the caller's security group,
        /// then narrows it by status and search text; all filters combine with AND.
        /// </summary>
        public static async Task<IQueryable> GetAllDriverLicensingASync(string searchValue, int? stateId)
        {
            var db = DbInstance;
            var drivers = db.vwDriverLicensing.AsQueryable();
            // The permitted status ids are fetched before the query is built and embedded as a
            // list, so Contains later translates into an IN clause.
            var accessStatuses = await CUserAccessControl.AccessLicenseStatuseIdsAsync(3);

            // Groups 6 and 7 see only requests they made themselves and skip the status-permission
            // filter entirely.
            if (Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 6 ||
                Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 7)
            {
                drivers = drivers.Where(p => p.RequestByUser == Web.Share.Security.CurrentUser.CurrentUserInfo.UserName).AsQueryable();
            }
            else
            {
                // Every other group is limited to the status ids returned by the access-control
                // lookup; an empty list returns no rows.
                drivers = drivers.Where(p => accessStatuses.Contains((int)p.LicenseStatusId));
            }

            // Group 12 also sees only rows requested by its own office, on top of the status
            // filter above.
            if (Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 12)
            {
                drivers = drivers.Where(p=> p.RequestedBy_OfficeUsername == Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);

                // A missing, zero or negative stateId applies no status filter.
                if (stateId.HasValue && stateId.Value > 0)
                {
                    // For group 12, a stateId of 1 matches status 1 or 21, while any other
                    // positive stateId matches exactly. For example, stateId 1 can return
                    // status-21 rows for group 12 but never for other groups.
                    if (stateId == 1)
                        drivers = drivers.Where(x => x.LicenseStatusId == 1 || x.LicenseStatusId == 21);
                    else
                        drivers = drivers.Where(x => x.LicenseStatusId == stateId);
                }
                
            }
            else if (stateId.HasValue && stateId.Value > 0)
                drivers = drivers.Where(x => x.LicenseStatusId == stateId);
            // The search matches full name, requesting user, national code or mobile number as
            // substrings.
            if (!string.IsNullOrEmpty(searchValue))
                drivers = drivers.Where(d => d.FullName.Contains(searchValue) || d.RequestByUser.Contains(searchValue) || d.NationalCode.Contains(searchValue) || d.MobileNumber.Contains(searchValue));

            return drivers;
        }

        /// <summary>
        /// Assigns to the current user's office every licensing request with the given national
        /// code that has no office yet, leaving requests that already have an office unchanged.
        /// </summary>
        public static ServiceResult AddToOfficeList(string nationalCode)
        {
            // Only the length is checked, so any ten-character string passes, digits or not.
            if (nationalCode.IsNullOrEmptyOrWhiteSpace() || nationalCode.Length != 10)
            {
                return ServiceResult.GetUnSuccessful("فرمت کد ملی اشتباه است");
            }

            var db = DbInstance;

            var driverDemands = db.DriverLicensing.Where(p => p.NationalCode == nationalCode).ToList();

            if (driverDemands == null || driverDemands.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("درخواستی با این کد ملی یافت نشد. جهت تغذیه از نرم افزار پوز استفاده نمایید.");
            }

            // The filter runs in memory on the rows already loaded, so requests owned by another
            // office are never reassigned.
            var driverDemandNoAssignedToOffice = driverDemands.Where(p => p.RequestedBy_OfficeUsername == null).ToList();

            // When every matching request already belongs to an office, the method stops with a
            // different message from the not-found case.
            if (driverDemandNoAssignedToOffice == null || driverDemandNoAssignedToOffice.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("هیچ درخواست جدیدی با این کد ملی یافت نشد. جهت تغذیه از نرم افزار پوز استفاده نمایید");
            }

            // The loaded entities are tracked, so changing the property is enough for SaveChanges
            // to update them without setting any entry state.
            driverDemandNoAssignedToOffice.ForEach(p => p.RequestedBy_OfficeUsername = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);
            var saveResult = db.SaveChanges();

            if (saveResult > 0)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }
            return ServiceResult.GetSuccessful(Const.MESSAGE_UN_SUCCESS);
        }

            /// <summary>
            /// Returns a query rather than a loaded entity; the database call happens when the
            /// caller enumerates the rows matching the id.
            /// </summary>
            public static object GetDriver(int driverId)
        {
            var db = DbInstance;
            return db.Drivers.Where(x => x.DriverId == driverId).AsQueryable();
        }

        /// <summary>
        /// Loads the view rows for the driver immediately; Distinct drops rows that are identical
        /// in every column.
        /// </summary>
        public static object GetDriverVehicles(int driverId)
        {
            var db = DbInstance;
            return db.vwVehicleDrivers.Where(p => p.DriverId == driverId).Distinct().ToList();
        }

        /// <summary>
        /// Cancels a licence at the remote service using the row's UTCMS tracking code. Only when
        /// that call returns result code 200 does it set the local status to 10 and store the
        /// reason.
        /// </summary>
        public static async Task<ServiceResult> DriverCancelLicensingAsync(int driverLicensingId, string desc)
        {
            try
            {
                // A blank or whitespace-only reason is refused before any database or remote call.
                if (desc.IsNullOrEmptyOrWhiteSpace())
                    return ServiceResult.GetUnSuccessful("علت ابطال را وارد سازید");

                var db = DbInstance;
                var lic = db.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicensingId);
                if (lic == null)
                {
                    return ServiceResult.GetUnSuccessful("پروانه یافت نشد");
                }
                
                // The numeric and boolean arguments are fixed; the reason comes from the caller
                // and the tracking code from the stored row.
                Utcms.ManageRequestService.VoidResult result = await LmsManager
                    .DriverLicenceCancelAsync(1, true, 1, desc, lic.UTCMSTrackingCode);

                // Any other result code leaves the local row unchanged and returns the service's
                // message to the caller.
                if (result.ResultCode == (int)200)
                {
                    lic.LicenseStatusId = 10;
                    lic.LastRejectedDesc = desc;
                    db.SaveChanges();
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }

                return ServiceResult.GetUnSuccessful(result.ResultMessage);
            }
            catch (System.Exception ex)
            {
                // Exceptions from the lookup, the remote call or the save come back as an
                // unsuccessful result carrying the exception message.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
    }
}
