/*
 * Copies account data from a remote account service into local tables. Two sync routines walk
 * licence or driver-licence rows with status id 14, look up each holder by mobile number, and
 * write the returned username into related users, drivers, vehicles, transactions and wallets,
 * saving after each row. One routine registers an office user through FennodexAccountService and
 * replaces that user's group, page and licence-status access rows. The mobile routines fetch a
 * user's mobile number by username and copy it into every local row tied to that username. Each
 * method reads DbInstance once and does all its queries and saves through that context.
 */
using Elrarel.Customize.Fennodex.Services;
using Elrarel.ValsaVanAPIProxy;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using System;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Elrarel.Web.Share.ExtensionMethods;
using System.Collections.Generic;
using Elrarel.ValsaVanAPIProxy.Models;

namespace Elrarel.Customize.Fennodex.BGServices.Services
{
    /// <summary>
    /// Stateless holder of static sync and registration routines; all shared data lives in the
    /// database.
    /// </summary>
    public class FennodexAccountManagerService
    {
        /// <summary>
        /// A new context is built on every read, so each method stores it in a local once and never
        /// reads it again. Reading it twice would split queries and saves across two separate
        /// contexts.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// Walks licence rows, resolves each holder's remote username from the mobile number, and
        /// spreads that username to rows found by national code, vehicle id and user id.
        /// </summary>
        public static async Task FennodexSyncUserDetailsByLicensingAsync()
        {
            ElrarelEntities db = DbInstance;
            // The whole filtered list is loaded before the loop, so rows changed during the loop
            // do not alter which items are visited.
            List<Licensing> lst = db.Licensing.Where(p => p.LicenseStatusId == 14).ToList();
            foreach (Licensing item in lst)
            {
                try
                {
                    // Rows with no mobile number cannot be looked up remotely and are skipped
                    // without a save.
                    if (item.MobileNumber.IsNullOrEmptyOrWhiteSpace())
                        continue;

                    ServiceResult userInfoServiceResult = await FennodexAccountService.UserInfoByMobileNumberAsync(item.MobileNumber);
                    if (userInfoServiceResult.IsSuccessful == false)
                        continue;

                    // The cast assumes ReturnValue holds an ApiPersonViewModel whenever the call
                    // reports success.
                    ApiPersonViewModel userInfo = (ApiPersonViewModel)userInfoServiceResult.ReturnValue;
                    if (userInfo == null || userInfo.username.IsNullOrEmptyOrWhiteSpace())
                        continue;

                    // From here on the username from the remote record is the value written; the
                    // national code from the same record is the match key.
                    item.RequestByUser = userInfo.username;
                    // FirstOrDefault updates only the first user with this national code, even if
                    // several share it.
                    var selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == userInfo.nationalCode);
                    if (selectedUser != null)
                        selectedUser.UserName = userInfo.username;

                    var selectedDriverLic = db.DriverLicensing.FirstOrDefault(p => p.NationalCode == userInfo.nationalCode);
                    if (selectedDriverLic != null)
                        selectedDriverLic.RequestByUser = userInfo.username;

                    var selectedDriver = db.Drivers.FirstOrDefault(p => p.NationalCode == userInfo.nationalCode);
                    if (selectedDriver != null)
                        selectedDriver.UserName = userInfo.username;

                    // The vehicle is matched by this licence's own VehicleId, not by national
                    // code.
                    var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.VehicleId == item.VehicleId);
                    if (selectedVehicle != null)
                        selectedVehicle.OwnerUserName = userInfo.username;

                    // Every transaction of the matched user gets the username, while only the
                    // first wallet below is updated.
                    var selectedTransaction = db.Transactions.Where(p => p.UserId == selectedUser.UserId).ToList();
                    if (selectedTransaction.Count > 0)
                        selectedTransaction.ForEach(p => p.RequestedByUser = userInfo.username);

                    var selectedWallet = db.Wallets.FirstOrDefault(p => p.UserId == selectedUser.UserId);
                    if (selectedWallet != null)
                        selectedWallet.RequestedByUser = userInfo.username;
                }
                catch (Exception ex)
                {
                    // The catch jumps past SaveChanges for this item, so the loop moves on to the
                    // next licence.
                    continue;
                }
                // Saving once per item means an error on a later item does not undo writes already
                // saved for earlier ones.
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Same flow as the licence sync, but starts from driver-licence rows and updates every
        /// licence sharing the national code instead of a single one.
        /// </summary>
        public static async Task FennodexSyncUserDetailsByDriverLicensingAsync()
        {
            ElrarelEntities db = DbInstance;
            List<DriverLicensing> lst = db.DriverLicensing.Where(p => p.LicenseStatusId == 14).ToList();
            foreach (DriverLicensing item in lst)
            {
                try
                {
                    if (item.MobileNumber.IsNullOrEmptyOrWhiteSpace())
                        continue;

                    ServiceResult userInfoServiceResult = await FennodexAccountService.UserInfoByMobileNumberAsync(item.MobileNumber);
                    if (userInfoServiceResult.IsSuccessful == false)
                        continue;

                    ApiPersonViewModel userInfo = (ApiPersonViewModel)userInfoServiceResult.ReturnValue;
                    if (userInfo == null || userInfo.username.IsNullOrEmptyOrWhiteSpace())
                        continue;

                    item.RequestByUser = userInfo.username;
                    var selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == userInfo.nationalCode);
                    if (selectedUser != null)
                        selectedUser.UserName = userInfo.username;

                    // All licences for the national code are updated, and each one's vehicle is
                    // looked up by that licence's VehicleId, one query per licence.
                    var selectedLics = db.Licensing.Where(p => p.NationalCode == userInfo.nationalCode).ToList();
                    if (selectedLics.Count > 0)
                        selectedLics.ForEach(p => { p.RequestByUser = userInfo.username;
                            var selectedV = db.Vehicles.FirstOrDefault(x => x.VehicleId == p.VehicleId);
                            if (selectedV != null)
                                selectedV.OwnerUserName = userInfo.username;
                        });

                    var selectedDriver = db.Drivers.FirstOrDefault(p => p.NationalCode == userInfo.nationalCode);
                    if (selectedDriver != null)
                        selectedDriver.UserName = userInfo.username;
                    
                    var selectedTransaction = db.Transactions.Where(p => p.UserId == selectedUser.UserId).ToList();
                    if (selectedTransaction.Count > 0)
                        selectedTransaction.ForEach(p => p.RequestedByUser = userInfo.username);

                    var selectedWallet = db.Wallets.FirstOrDefault(p => p.UserId == selectedUser.UserId);
                    if (selectedWallet != null)
                        selectedWallet.RequestedByUser = userInfo.username;
                }
                catch (Exception ex)
                {
                    continue;
                }
                // Reached only when the try block finishes or exits through continue inside it; a
                // thrown exception skips it.
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Registers a user by name through the account service, then gives that user fixed access
        /// rows, replacing any older rows matched by id or name.
        /// </summary>
        public static async Task FennodexRegisterOfficeUserAsync(string userName)
        {
            ElrarelEntities db = DbInstance;
            // On failure the method returns quietly with nothing written locally.
            ServiceResult fennodexUserservice = await FennodexAccountService.RegisterLocalUserViaLdapAsync(userName, 0);
            if (fennodexUserservice.IsSuccessful == false) return;

            Users userInfo = (Users)fennodexUserservice.ReturnValue;
            // The local row is reloaded by the id from the returned Users object, and its
            // UserName, not the userName argument, is what the new access rows store.
            var selectedUser = db.Users.FirstOrDefault(p=>p.UserId == userInfo.UserId);
            selectedUser.SecurityGroupId = 5;
            selectedUser.HasSpecialAccess = true;

            //Add user to privliged group
            var usersSecurityGroupLst = db.UsersSecurityGroup.Where(p => p.UserId == userInfo.UserId | p.UserName == userName).ToList();
            // Old rows are deleted by user id or by name so a re-registration ends with one group
            // row, not duplicates.
            db.UsersSecurityGroup.RemoveRange(usersSecurityGroupLst);
            db.UsersSecurityGroup.Add(new UsersSecurityGroup() { UserId = userInfo.UserId, GroupPermissionId = 5, UserName = selectedUser.UserName });

            //Add user to show & privliged applicationPages
            var userPermissionPagesLst = db.UserPermissionPages.Where(p => p.UserId == userInfo.UserId | p.UserName == userName).ToList();
            // Page rows are replaced the same way; the five adds below give show and edit rights
            // on fixed page ids.
            db.UserPermissionPages.RemoveRange(userPermissionPagesLst);
            
            db.UserPermissionPages.Add(new UserPermissionPages() { UserId = userInfo.UserId, ApplicationPageId = 4324, IsEdit = true, IsShow = true, UserName = selectedUser.UserName });//پروند موجودي

            db.UserPermissionPages.Add(new UserPermissionPages() { UserId = userInfo.UserId, ApplicationPageId = 1227, IsEdit = true, IsShow = true, UserName = selectedUser.UserName });//خودرو بدون مالک
            db.UserPermissionPages.Add(new UserPermissionPages() { UserId = userInfo.UserId, ApplicationPageId = 191, IsEdit = true, IsShow = true, UserName = selectedUser.UserName });//مالکیت خودرو
            db.UserPermissionPages.Add(new UserPermissionPages() { UserId = userInfo.UserId, ApplicationPageId = 1278, IsEdit = true, IsShow = true, UserName = selectedUser.UserName });//رانندگان بدون مالک
            db.UserPermissionPages.Add(new UserPermissionPages() { UserId = userInfo.UserId, ApplicationPageId = 173, IsEdit = true, IsShow = true, UserName = selectedUser.UserName });//سابقه فعالیت راننده

            //Add user to ls accesss
            var LicenseStatusesUserAccessLst = db.LicenseStatusesUserAccess.Where(p => p.UserId == userInfo.UserId | p.UserName == userName).ToList();
            // Licence-status access rows are cleared before the two fixed status rows are added.
            db.LicenseStatusesUserAccess.RemoveRange(LicenseStatusesUserAccessLst);

            //Add access to record done payment
            db.LicenseStatusesUserAccess.Add(new LicenseStatusesUserAccess()
            {
                UserName = selectedUser.UserName,
                UserId = selectedUser.UserId,
                FullName = selectedUser.FullName,
                LsId = 944,//WAIT_FOR_PAYMENT
                RequestByUser = "Service",
                IsShow = true,
                IsEdit = true,
                CreateDate = DateTime.Now,
                RegYear = DateTime.Now.ToShamsiYear(),
                RegMonth = DateTime.Now.ToShamsiMonth(),
                RegDay = DateTime.Now.ToShamsiDay()
            });
            //Add access to record complete payment
            db.LicenseStatusesUserAccess.Add(new LicenseStatusesUserAccess()
            {
                UserName = selectedUser.UserName,
                UserId = selectedUser.UserId,
                FullName = selectedUser.FullName,
                LsId = 945,//WAIT_COMPLETE_PAYMENT
                RequestByUser = "Service",
                IsShow = true,
                IsEdit = true,
                CreateDate = DateTime.Now,
                RegYear = DateTime.Now.ToShamsiYear(),
                RegMonth = DateTime.Now.ToShamsiMonth(),
                RegDay = DateTime.Now.ToShamsiDay()
            });

            // The removals and all additions are written in this single SaveChanges call; nothing
            // is stored before it.
            db.SaveChanges();
        }

        /// <summary>
        /// Pulls a user's current mobile number from the account service and writes it into the
        /// user and every licence, vehicle, driver licence and driver row linked to that username.
        /// </summary>
        public static async Task<ServiceResult> FennodexUpdateUserMobileNumberViaValsaVanAsync(string userName)
        {
            try
            {
                ElrarelEntities db = DbInstance;
                // A failed remote lookup is passed back to the caller unchanged.
                ServiceResult selectedUserInq = await FennodexAccountService.UserInfoAsync(userName.Trim());
                if (selectedUserInq.IsSuccessful == false)
                    return selectedUserInq;

                // The local user must exist; otherwise an unsuccessful result is returned before
                // anything is changed.
                var SelectedUser = db.Users.FirstOrDefault(p => p.UserName == userName);
                if (SelectedUser == null)
                    return ServiceResult.GetUnSuccessful("کاربر در سامانه یافت نشد ");

                // The cast assumes ReturnValue holds a UserInfoModel when the lookup succeeded.
                UserInfoModel userInfo = (UserInfoModel)selectedUserInq.ReturnValue;
                
                // Licences, vehicles and driver licences are found by RequestByUser, drivers by
                // UserName, so rows tied to the user under another field are not touched.
                SelectedUser.MobileNumber = userInfo.mobile;
                var selectedlic = db.Licensing.Where(p => p.RequestByUser == userName).ToList();
                foreach (var item in selectedlic)
                {
                    item.MobileNumber = userInfo.mobile;
                }
                var selectedVehicle = db.Vehicles.Where(p => p.RequestByUser == userName).ToList();
                foreach (var item in selectedVehicle)
                {
                    item.OwnerCellPhone = userInfo.mobile;
                }
                var selectedDriverlic = db.DriverLicensing.Where(p => p.RequestByUser == userName).ToList();
                foreach (var item in selectedDriverlic)
                {
                    item.MobileNumber = userInfo.mobile;
                }
                var selectedDriver = db.Drivers.Where(p => p.UserName == userName).ToList();
                foreach (var item in selectedDriver)
                {
                    item.MobileNumber = userInfo.mobile;
                }

                db.SaveChanges();
                // The success message carries the mobile number that was written, for example
                // "Done : " followed by the number.
                return ServiceResult.GetSuccessful("Done : " + userInfo.mobile);
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into an unsuccessful result instead of being thrown
                // to the caller.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        /// <summary>
        /// Runs the single-user mobile update for every local username, one at a time.
        /// </summary>
        public static async Task FennodexUpdateAllUserMobileNumberViaValsaVanAsync()
        {
            try
            {
                ElrarelEntities db = DbInstance;
                // Only the names are loaded; each per-user call opens its own context through
                // DbInstance.
                var lst = db.Users.Select(p => p.UserName).ToList();
                foreach (var userName in lst)
                {
                    // Each call catches its own errors and returns a result, which is ignored
                    // here, so one failing user does not stop the loop.
                    await FennodexUpdateUserMobileNumberViaValsaVanAsync(userName);
                }
            }
            catch (Exception ex)
            {
                // Only errors outside the per-user calls, such as loading the name list, reach
                // this handler.
                ex.ElmahLog();
            }
        }
    }
}
