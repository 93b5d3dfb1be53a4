/*
 * Imports a vehicle's license from an external licensing service into the local database. It
 * creates the owner user, the vehicle and the license record when they are missing.
 * ImportVehicleLicenseByTrackingCodeAsync works from an LmsManager lookup by tracking code, and it
 * can also pull extra detail from the cartable view through CartableVehiclesService.
 * ImportVehicleLicenseByPlateNoAsync first asks OthServices which source holds the plate's
 * license. If that source matches the UTCMS mapper it hands off to the tracking-code path;
 * otherwise it builds everything from the cartable view. Both paths save in the same order, user
 * then vehicle then license, before syncing drivers and importing images.
 */
using Elrarel.FileManager;
using Elrarel.Models.ServiceManager;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.CartableServices.Models;
using Elrarel.Utcms.CartableServices.Services;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Utility;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    /// <summary>
    /// Stateless holder of static import methods; each call opens and disposes its own
    /// ElrarelEntities context, so nothing is shared between calls except the database itself.
    /// </summary>
    public class VehicleLicensesManagerService
    {
        #region Api Methods

        /// <summary>
        /// Imports one license by its tracking code and returns a ServiceResult, never throwing:
        /// any exception is caught and turned into an unsuccessful result. Each entity is looked up
        /// before it is created, and every SaveChangesAsync commits on its own. A repeated call, or
        /// a retry after a failure part-way through, therefore finds the rows already saved and
        /// only adds what is still missing.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleLicenseByTrackingCodeAsync(string trackingCode,
            ServiceManagerLogModel logParam = null)
        {
            // One context serves every lookup and insert in this method and is disposed when the
            // method returns, on both the success and the failure path.
            using (ElrarelEntities entityContext = new ElrarelEntities())
            {
                try
                {
                    // Convert.ToDecimal throws a FormatException for a non-numeric tracking code,
                    // so such input ends in the catch block below and returns an unsuccessful
                    // result before any remote call is made.
                    var trackingCodeNum = Convert.ToDecimal(trackingCode);
                    var serviceResult =
                        await LmsManager.GetLicenseByTrackingCodeAsync(trackingCode).ConfigureAwait(false);
                    // An empty result list means the service knows no license for this tracking
                    // code, and the method stops with a not-found message before touching the
                    // database.
                    if (serviceResult.Count == 0)
                        return ServiceResult.GetUnSuccessful("درخواستی با این شماره پیگیری یافت نشد.");

                    #region Save UTCMS Registered License

                    // Only the first returned license is used; any further entries in the list are
                    // ignored by the rest of the method.
                    var selectedServiceLicense = serviceResult[0];
                    // A snapshot row keyed by the remote LicenseId is written only once. Later
                    // imports of the same license skip the snapshot but still run the user,
                    // vehicle and license steps below.
                    var isImportedBefore = await entityContext.UtcmsImportedLicenses!
                                                .AnyAsync(p => p.UtcmsLicenseId ==
                                                               selectedServiceLicense.LicenseId)
                                                .ConfigureAwait(false);
                    if (!isImportedBefore)
                    {
                        // Copies the remote license into a local snapshot, casting the numeric ids
                        // to int?. RQSCharacterNo is kept as a two-character string: 12 stays "12"
                        // and 7 becomes "07". PlateNo joins the four plate parts into one number
                        // in the same way as intPlateNo below.
                        var newImportedLicense = new UtcmsImportedLicenses()
                        {
                            InsertDate = DateTime.Now,
                            UtcmsLicenseId = selectedServiceLicense.LicenseId,
                            ActivationStatus = (int?)selectedServiceLicense.ActivationStatus,
                            ActivationStatusTitle = selectedServiceLicense.ActivationStatusTitle,
                            CancelReasonId = (int?)selectedServiceLicense.CancelReasonId,
                            CancelReasonTitle = selectedServiceLicense.CancelReasonTitle,
                            CarCategoryId = (int?)selectedServiceLicense.CarCategoryId,
                            CarCategoryTitle = selectedServiceLicense.CarCategoryTitle,
                            CompanyNationalCode = selectedServiceLicense.CompanyNationalCode,
                            CreationDate = selectedServiceLicense.CreationDate,
                            DriverDescription = selectedServiceLicense.DriverDescription,
                            ExpertDescription = selectedServiceLicense.ExpertDescription,
                            ExpireDate = selectedServiceLicense.ExpireDate,
                            FleetOwner = selectedServiceLicense.FleetOwner,
                            FleetOwnershipTypeId = (int?)selectedServiceLicense.FleetOwnershipTypeId,
                            FleetOwnershipTypeTitle = selectedServiceLicense.FleetOwnershipTypeTitle,
                            FleetTypeId = (int?)selectedServiceLicense.FleetTypeId,
                            FleetTypeTitle = selectedServiceLicense.FleetTypeTitle,
                            FuelTypeId = (int?)selectedServiceLicense.FuelTypeId,
                            FuelTypeTitle = selectedServiceLicense.FuelTypeTitle,
                            LicenseImage = selectedServiceLicense.LicenseImage,
                            LicenseImageTypeId = (int?)selectedServiceLicense.LicenseImageTypeId,
                            LicenseNumber = selectedServiceLicense.LicenseNumber,
                            ModifyLicenseImage = selectedServiceLicense.ModifyLicenseImage,
                            ModifyLicenseImageType = (int?)selectedServiceLicense.ModifyLicenseImageType,
                            MunicipalityId = selectedServiceLicense.MunicipalityId,
                            MunicipalityTitle = selectedServiceLicense.MunicipalityTitle,
                            NationalCode = selectedServiceLicense.NationalCode,
                            StartDate = selectedServiceLicense.StartDate,
                            Status = (int?)selectedServiceLicense.Status,
                            StatusTitle = selectedServiceLicense.StatusTitle,
                            TrackingCode = selectedServiceLicense.TrackingCode,
                            UsageTypeId = (int?)selectedServiceLicense.UsageTypeId,
                            UsageTypeTitle = selectedServiceLicense.UsageTypeTitle,
                            RQSFreeZoneCode = (int?)selectedServiceLicense.rqsFreeZoneCode,
                            RQSFreeZoneNo = selectedServiceLicense.rqsFreeZoneNo,
                            RQSFreeZoneTwoDigit = (int?)selectedServiceLicense.rqsFreeZoneTwoDigit,
                            RQSCharacterNo = selectedServiceLicense.rqsCharacterNo.ToString().Length >= 2 ? selectedServiceLicense.rqsCharacterNo.ToString().Trim() : "0" + selectedServiceLicense.rqsCharacterNo.ToString().Trim(),
                            RQSIRTwoNo = (int?)selectedServiceLicense.rqsIRTwoNo,
                            RQSSecondThreeNo = (int)selectedServiceLicense.rqsSecondThreeNo,
                            RQSFirstTwoNo = (int)selectedServiceLicense.rqsFirstTwoNo,
                            VIN = selectedServiceLicense.VIN,
                            PlateNo = (selectedServiceLicense.rqsFirstTwoNo.ToString() + selectedServiceLicense.rqsCharacterNo.Value.ToString("00") + selectedServiceLicense.rqsSecondThreeNo.ToString() + selectedServiceLicense.rqsIRTwoNo.ToString()).ToInt32(),

                        };
                        // The snapshot is saved immediately and on its own, so it stays in the
                        // database even if a later step of this import throws.
                        entityContext.UtcmsImportedLicenses.Add(newImportedLicense);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    // Builds the numeric plate by concatenating the parts as text, with the
                    // character part padded to two digits. For example, 12, 7, 345 and 67 give
                    // "120734567", which becomes 120734567. This value is used for the cartable
                    // fetch and for the vehicle lookup and insert.
                    var intPlateNo =
                        (selectedServiceLicense.rqsFirstTwoNo.ToString() +
                         selectedServiceLicense.rqsCharacterNo.Value.ToString("00") +
                         selectedServiceLicense.rqsSecondThreeNo.ToString() + selectedServiceLicense.rqsIRTwoNo)
                        .ToInt32();
                    // The owner key prefers the company national code and falls back to the
                    // personal national code when the company code is blank. It becomes the
                    // username of the owner account.
                    var nationalCodeId = selectedServiceLicense.CompanyNationalCode.IsNullOrEmptyOrWhiteSpace()
                        ? selectedServiceLicense.NationalCode
                        : selectedServiceLicense.CompanyNationalCode;

                    // Looks for a cached cartable row for this license first; AsNoTracking keeps
                    // the row read-only, since it is only used as a source of field values.
                    var selectedCartableLicense = await entityContext.vwCartableVehiclesFullDetails!.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.LicenseId == selectedServiceLicense.LicenseId)
                        .ConfigureAwait(false);
                    // A remote cartable fetch happens only when the setting enables it and no
                    // cached row exists. When the setting is off, selectedCartableLicense may stay
                    // null, and every cartable-derived field below then falls back to the service
                    // license or to null.
                    if (SystemSettings.DbSettingItems.UtcmsCartableServiceIsEnable && selectedCartableLicense == null)
                    {
                        // Asks the cartable service for this license by LicenseId, plate and owner
                        // key. The result is then read back from the view, so this call is
                        // expected to store the row that the second query finds.
                        var queryResult =
                            await CartableVehiclesService.GetCartableVehicleLicenseAsync(
                                                             selectedServiceLicense.LicenseId,
                                                             intPlateNo,
                                                             true, true, true, nationalCodeId, logParam).ConfigureAwait(false);
                        // Success alone is not enough: a null ReturnValue is treated like a
                        // failure and ends the import.
                        if (queryResult.IsSuccessful && queryResult.ReturnValue != null)
                        {
                            // Re-reads the view after the fetch so the rest of the method works
                            // from the same view shape as the cached case.
                            selectedCartableLicense = await entityContext.vwCartableVehiclesFullDetails!.AsNoTracking()
                                .FirstOrDefaultAsync(p => p.LicenseId == selectedServiceLicense.LicenseId)
                                .ConfigureAwait(false);
                        }
                        else
                        {
                            // Returns the cartable service's own result unchanged, so the caller
                            // sees that service's message rather than a message from this method.
                            return queryResult;
                        }
                    }

                    #region Save  User

                    // The owner is matched by username, which is the owner key chosen above. An
                    // existing user is reused as is and none of its fields are updated from this
                    // license.
                    var selectedUser = await entityContext.Users!.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.UserName == nationalCodeId).ConfigureAwait(false);
                    if (selectedUser == null)
                    {
                        // Without cartable data the display name falls back to the fleet owner
                        // text from the service license, and the last name stays null.
                        var name = selectedCartableLicense == null
                            ? selectedServiceLicense.FleetOwner
                            : selectedCartableLicense.Name;
                        var lastname = selectedCartableLicense == null ? null : selectedCartableLicense.LastName;
                        // New owner accounts start with security group 7, active, and with the
                        // national code, mobile number and registration flagged as not validated
                        // or completed. The stored password is HashingTools.HashSHA512 of the
                        // username itself. LocalOwnerNationalCode prefers the personal code over
                        // the company code, the reverse of the priority used for the owner key.
                        selectedUser = new Users()
                        {
                            UserGUID = Guid.NewGuid(),
                            NationalCode = selectedServiceLicense.NationalCode.IsNullOrEmptyOrWhiteSpace()
                                ? null
                                : selectedServiceLicense.NationalCode,
                            Name = name,
                            Family = lastname,
                            FatherName = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.FatherName,
                            UserName = nationalCodeId,
                            MobileNumber = selectedCartableLicense == null ? null
                                : selectedCartableLicense.MobileNumber.ToStrMobileNumber(),
                            SecurityGroupId = 7,
                            CreateDate = DateTime.Now,
                            Password = HashingTools.HashSHA512(nationalCodeId),
                            IsActive = true,
                            LocalOwnerNationalCode =
                                selectedServiceLicense.NationalCode.IsNullOrEmptyOrWhiteSpace() ? selectedServiceLicense.CompanyNationalCode : selectedServiceLicense.NationalCode,
                            IsNationalCodeValidated = false,
                            IsMobileNumberValidated = false,
                            IsComplatedRegistration = false,
                            FleetOwnershipTypeId = (int?)selectedServiceLicense.FleetOwnershipTypeId,
                            RequestedBy_OfficeUsername = "Service",
                            IsDeleted = false,
                            IsOffice = false,
                            BirthDate = selectedCartableLicense == null ? null : selectedCartableLicense.BirthDay,
                            Address = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.RqsPlaceAddressStr,
                            Phone = selectedCartableLicense == null ? null
                                : selectedCartableLicense?.TelNo.Value.ToString(),
                            HasSpecialAccess = false
                        };

                        // An owner key of exactly 11 characters is also stored as NationalId. Its
                        // name comes from the fleet owner text with no family name, which replaces
                        // the person-style name set above.
                        if (nationalCodeId.Length == 11)
                        {
                            selectedUser.NationalId = nationalCodeId;
                            selectedUser.ManagerBirthDate = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.BirthDay;
                            selectedUser.ManagerName = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.NationalCode;
                            selectedUser.Name = selectedServiceLicense.FleetOwner;
                            selectedUser.Family = null;
                        }

                        // The user is saved before the vehicle because the vehicle row copies its
                        // owner name, code, phone and username from this user.
                        entityContext.Users.Add(selectedUser);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    #region Save  Vehicle

                    // A vehicle matches only when both plate number and VIN agree. The same plate
                    // with a different VIN therefore creates a new vehicle row.
                    var selectedVehicle = await entityContext.Vehicles!.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.PlateNo == intPlateNo &&
                                                  p.VIN == selectedServiceLicense.VIN).ConfigureAwait(false);
                    if (selectedVehicle == null)
                    {
                        // New vehicles get license status 2, operator confirmation and a Shamsi
                        // registration date split from the current time. The vehicle type is
                        // mapped from the remote car category. Capacity joins the cartable
                        // capacity and unit title with a space, for example 5 and a unit title
                        // give "5 " plus that title. Age is computed from CarModel only when the
                        // model year is known.
                        selectedVehicle = new Vehicles()
                        {
                            VehicleGUID = Guid.NewGuid(),
                            VIN = selectedServiceLicense.VIN,
                            PlateNo = intPlateNo,
                            LicenseStatusId = 2,
                            IsConfirmedByOperator = true,
                            OwnerName = selectedUser.FullName,
                            OwnerNationalCode = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                                ? selectedUser.NationalCode
                                : selectedUser.NationalId,
                            OwnerCellPhone = selectedUser.MobileNumber,
                            OwnerUserName = selectedUser.UserName,
                            IsDeleted = false,
                            CreatedDate = DateTime.Now,
                            DocConfirmedByService = false,
                            RegYear = DateTime.Now.ToShamsiYear(),
                            RegMonth = DateTime.Now.ToShamsiMonth(),
                            RegDay = DateTime.Now.ToShamsiDay(),
                            RequestByUser = selectedUser.FullName,
                            RequestedBy_OfficeUsername = "Service",
                            CarCategoryId = (int?)selectedServiceLicense.CarCategoryId,
                            CarUsageId = (int?)selectedServiceLicense.UsageTypeId,
                            FuelTypeId = (int?)selectedServiceLicense.FuelTypeId,
                            VehicleTypeId = selectedServiceLicense.CarCategoryId.UtcmsToElrarelVehicleTypeMap(),
                            PlateTypeId = 0,
                            System = selectedCartableLicense == null ? null : selectedCartableLicense.CarSystem,
                            StyleTip = selectedCartableLicense == null ? null : selectedCartableLicense.CarTip,
                            Color = selectedCartableLicense == null ? null : selectedCartableLicense.CarColor,
                            Model = selectedCartableLicense == null ? null : selectedCartableLicense.CarModel,
                            Capacity = selectedCartableLicense == null ? null : selectedCartableLicense.CarCapacity + " " + selectedCartableLicense.CapacityUnitTitle,
                            EnginNo = selectedCartableLicense == null ? null : selectedCartableLicense.CarEnginNo,
                            ChassisNo = selectedCartableLicense == null ? null : selectedCartableLicense.CarChassisNo,
                            HasSipaad = selectedCartableLicense == null ? null : selectedCartableLicense.HasGps,
                            Age = selectedCartableLicense == null || selectedCartableLicense.CarModel is null
                                             ? null : (int?)selectedCartableLicense.CarModel.Value.VehicleAge(),
                            CapacityKg = selectedCartableLicense == null ? null : selectedCartableLicense.CapacityKg
                        };
                        // Saved before the license step so that selectedVehicle.VehicleId is
                        // available for the license lookup and the foreign key below.
                        entityContext.Vehicles.Add(selectedVehicle);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    #region Save  License

                    // An existing license for this vehicle with status 2 is reused without
                    // changes. Unlike the other lookups this query is tracked, but nothing is
                    // modified on it afterwards.
                    var selectedLicense = await entityContext.Licensing
                        .FirstOrDefaultAsync(p => p.VehicleId == selectedVehicle.VehicleId &&
                                                  p.LicenseStatusId == 2)
                        .ConfigureAwait(false);
                    if (selectedLicense == null)
                    {
                        // New license records take their status from
                        // UtcmsToElrarelLicenseStatusMap applied to the remote status, and their
                        // Shamsi registration date from the remote CreationDate. IsNewLicense is
                        // true only when the remote status is 5. A personal national code fills
                        // NationalCode; when it is blank, the company code goes to NationalId
                        // instead. Engine, chassis and capacity are copied from the vehicle row,
                        // and the cartable-only fields are null when no cartable row was found.
                        selectedLicense = new Licensing()
                        {
                            LicenseStatusId =
                                selectedServiceLicense.Status.ToInt32().UtcmsToElrarelLicenseStatusMap(),
                            Vin = selectedVehicle.VIN,
                            PlateNo = selectedVehicle.PlateNo,
                            VehicleId = selectedVehicle.VehicleId,
                            LicenseNumber = selectedServiceLicense.LicenseNumber,
                            LicenseDate = selectedServiceLicense.StartDate,
                            FleetTypeId = (int?)selectedServiceLicense.FleetTypeId,
                            OwnerShipTypeId = (int?)selectedServiceLicense.FleetOwnershipTypeId,
                            CarUsageId = (int?)selectedServiceLicense.UsageTypeId,
                            NationalCode = selectedServiceLicense.NationalCode.IsNullOrEmptyOrWhiteSpace()
                                ? null
                                : selectedServiceLicense.NationalCode,
                            OrganizationName = selectedServiceLicense.FleetOwner,
                            NationalId = selectedServiceLicense.NationalCode.IsNullOrEmptyOrWhiteSpace()
                                ? selectedServiceLicense.CompanyNationalCode
                                : null,
                            RequestDate = selectedServiceLicense.CreationDate,
                            RequestByUser = selectedUser.UserName,
                            RegYear = selectedServiceLicense.CreationDate.Value.ToShamsiYear(),
                            RegMonth = selectedServiceLicense.CreationDate.Value.ToShamsiMonth(),
                            RegDay = selectedServiceLicense.CreationDate.Value.ToShamsiDay(),
                            UTCMSResultCode = 0,
                            UTCMSServiceTypeId = 2,
                            UTCMSTrackingCode = selectedServiceLicense.TrackingCode.ToString(),
                            UTCMSLicenseId = selectedServiceLicense.LicenseId,
                            UTCMSLastUpdate = DateTime.Now,
                            CarCategoryId = (int?)selectedServiceLicense.CarCategoryId,
                            FuelTypeId = (int?)selectedServiceLicense.FuelTypeId,
                            UTCMSExpireDate = selectedServiceLicense.ExpireDate,
                            LicenseTypeId = 1,
                            RequestedBy_OfficeUsername = "Service",
                            IsNewLicense = selectedServiceLicense.Status == 5,
                            UtcmsRequestTypeId = selectedServiceLicense.Status,
                            IsPaid = true,
                            LicensingGUID = Guid.NewGuid(),
                            Capacity = selectedVehicle.Capacity,
                            EngineNumber = selectedVehicle.EnginNo,
                            ChassisNumber = selectedVehicle.ChassisNo,
                            InsuranceNumber = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.InsuranceNo.ToString(),
                            InsuranceDate = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.InsuranceDate.ToString(),
                            TechnicalDiagnosisCardNumber = selectedCartableLicense == null ? null
                                : selectedCartableLicense.TechnicalDiagnosisNo,
                            TechnicalDiagnosisCardDate = selectedCartableLicense == null ? null
                                : selectedCartableLicense.TechnicalDiagnosisDateStr,
                            CityBirth = selectedCartableLicense == null ? null
                                : selectedCartableLicense.BirthCityTitle,
                            BirthDate = selectedCartableLicense == null ? null
                                : selectedCartableLicense.BirthDayStr,
                            EducationDegreeId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.DegreeOfEducationId,
                            SacrificialStatusId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.SacrificialStatusId,
                            MilitaryServiceStatusId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.SoldiershipStatusId,
                            PhysicalConditionId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.HealthStatusId,
                            PhoneNumber = selectedCartableLicense == null ? null
                                : selectedCartableLicense?.TelNo.ToString(),
                            MobileNumber = selectedUser.MobileNumber,
                            VehicleTypeId = selectedCartableLicense?.VehicleTypeId == null ? null :
                                    selectedCartableLicense?.VehicleTypeId!.Value.ToByte().UtcmsToElrarelVehicleTypeMap(),
                            CarTypeId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.CarTypeId,
                            LicensePeriodId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.LicenseExpiredPeriodId,
                            BirthCityId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.BirthCityId,
                            BirthStateId = selectedCartableLicense == null ? null
                                : selectedCartableLicense.BirthProvinceId,
                            UtcmsCreateDate = selectedCartableLicense == null ? null
                                : selectedCartableLicense.CreationDate,
                            ElrarelCreateDate = DateTime.Now,
                            UtcmsAcceptDate = DateTime.Now,
                            HasSipaad = selectedCartableLicense == null ? null
                                : (bool?)(selectedCartableLicense.HasActiveSipaadDeviceBit == 1),
                            PostalCode = selectedCartableLicense == null ? null
                                : selectedCartableLicense.RqsPlacePostalCode,
                            IsDeleted = false,
                            CarHashAICard = selectedCartableLicense == null ? null : (int?)selectedCartableLicense
                                .HasAicard.ToInt32(),
                            InsuranceCompanyId = selectedCartableLicense == null ? null :
                                    selectedCartableLicense?.InsuranceCompanyId,
                        };
                        // The save gives the license its LicensingId, which the image import below
                        // needs.
                        entityContext.Licensing.Add(selectedLicense);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    #region Save  Vehicle Drivers

                    // Driver sync runs only when a cartable row exists and carries a non-blank
                    // JSON driver list; otherwise no drivers are touched.
                    if (selectedCartableLicense != null && !string.IsNullOrWhiteSpace(selectedCartableLicense?.DriversListJson))
                    {
                        // Deserializes the cartable's driver list with Newtonsoft.Json; malformed
                        // JSON throws and is reported through the catch block after all earlier
                        // saves have already been committed.
                        var driversList =
                            JsonConvert
                                .DeserializeObject<
                                    List<Cartable_VehicleDriversDetailsModel>>(selectedCartableLicense
                                        .DriversListJson);
                        if (driversList != null && driversList.Count > 0)
                        {
                            // Drivers are processed one at a time, awaiting each update before the
                            // next, and a failure on one stops the loop for the rest.
                            foreach (var driver in driversList)
                            {
                                // Only the vehicle id and each driver's national code are passed
                                // on; every other driver field in the JSON is left to
                                // VehicleDriversManagerService.
                                await VehicleDriversManagerService.UpdateElrarelVehicleDriversAsync(
                                    selectedVehicle.VehicleId, driver.NationalCode).ConfigureAwait(false);
                            }
                        }
                    }

                    #endregion

                    // Images are imported whether the license was just created or already existed,
                    // using the stored tracking code of whichever license record is in hand.
                    await LmsManager.ImportVehicleImagesAsync(selectedLicense.LicensingId,
                        selectedLicense.VehicleId.Value,
                        selectedLicense.UTCMSTrackingCode).ConfigureAwait(false);

                    // Success is reported only after every step, including drivers and images,
                    // finished without an exception.
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
                catch (Exception e)
                {
                    // The full exception text, stack trace included, is appended to the returned
                    // message instead of being rethrown.
                    var detail = e.ToString();
                    return ServiceResult.GetUnSuccessful(
                        "An error occurred while updating the entries. Details: " +
                        detail);
                }
            }
        }

        /// <summary>
        /// Imports a license starting from a numeric plate. It follows the same create-if-missing
        /// order as the tracking-code import, but the source of the data depends on which system
        /// OthServices reports as holding the license.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleLicenseByPlateNoAsync(int plateNo,
            ServiceManagerLogModel logParam = null)
        {
            // This context is only used on the cartable path; the handoff below to the
            // tracking-code import opens a context of its own.
            using (ElrarelEntities entityContext = new ElrarelEntities())
            {
                try
                {
                    // The plate is sent to OthServices as its decimal text form to learn whether a
                    // license exists and which mapper, tracking code and LicenseId it has.
                    var serviceResult = await OthServices.GetLicenseStatusByPlateNoAsync(plateNo.ToString())
                        .ConfigureAwait(false);
                    // Both a failed call and a successful reply without a license end here with
                    // the same no-license message.
                    if (!serviceResult.IsSucceed || !serviceResult.HasLicense)
                        return ServiceResult.GetUnSuccessful(
                            "تا کنون پروانه ای برای این خودرو صادر نشده است");

                    // When the license belongs to the UTCMS mapper, the whole import is delegated
                    // to the tracking-code method, and its result is returned as is.
                    if (serviceResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
                    {
                        return await VehicleLicensesManagerService.ImportVehicleLicenseByTrackingCodeAsync(
                            serviceResult.LicenseTrackingCode, logParam).ConfigureAwait(false);
                    }

                    // Every other mapper needs the cartable service setting; with it off the
                    // method returns an access message and saves nothing.
                    if (!SystemSettings.DbSettingItems.UtcmsCartableServiceIsEnable)
                        return ServiceResult.GetUnSuccessful("به این سرویس دسترسی ندارید");

                    // Same cache-then-fetch pattern as the tracking-code path, keyed by the
                    // LicenseId reported by OthServices.
                    var selectedCartableLicense = await entityContext.vwCartableVehiclesFullDetails!.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.LicenseId == serviceResult.LicenseId).ConfigureAwait(false);
                    if (selectedCartableLicense == null)
                    {
                        // An empty string is passed where the other path passes the owner key,
                        // because on this path the owner is only known after the cartable row has
                        // been read.
                        var queryResult =
                            await CartableVehiclesService.GetCartableVehicleLicenseAsync(
                                                             serviceResult.LicenseId,
                                                             plateNo,
                                                             true, true, true, "", logParam).ConfigureAwait(false);
                        if (queryResult.IsSuccessful && queryResult.ReturnValue != null)
                        {
                            // The row is read back from the view after a successful fetch, and
                            // that copy is used for all later fields.
                            selectedCartableLicense = await entityContext.vwCartableVehiclesFullDetails!.AsNoTracking()
                                .FirstOrDefaultAsync(p => p.LicenseId == serviceResult.LicenseId)
                                .ConfigureAwait(false);
                        }
                        else
                        {
                            // A failed or empty cartable fetch returns that service's result
                            // directly.
                            return queryResult;
                        }
                    }

                    // Here the owner key prefers the cartable NationalId and falls back to
                    // NationalCode, and everything after this point reads from the cartable row.
                    var nationalCodeId = selectedCartableLicense.NationalId.IsNullOrEmptyOrWhiteSpace()
                        ? selectedCartableLicense.NationalCode
                        : selectedCartableLicense.NationalId;

                    #region Save  User

                    // The owner is again matched by username; an existing user is reused without
                    // updates.
                    var selectedUser = await entityContext.Users!.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.UserName == nationalCodeId).ConfigureAwait(false);
                    if (selectedUser == null)
                    {
                        // Unlike the tracking-code path, accounts created here mark national code,
                        // mobile number and registration as validated and completed.
                        // LocalOwnerNationalCode is the owner key itself, and the password is
                        // again HashingTools.HashSHA512 of the username.
                        selectedUser = new Users()
                        {
                            UserGUID = Guid.NewGuid(),
                            NationalCode = selectedCartableLicense?.NationalCode,
                            Name = selectedCartableLicense.Name,
                            Family = selectedCartableLicense?.LastName,
                            FatherName = selectedCartableLicense?.FatherName,
                            UserName = nationalCodeId,
                            MobileNumber = selectedCartableLicense?.MobileNumber.ToStrMobileNumber(),
                            SecurityGroupId = 7,
                            CreateDate = DateTime.Now,
                            Password = HashingTools.HashSHA512(nationalCodeId),
                            IsActive = true,
                            LocalOwnerNationalCode = nationalCodeId,
                            IsNationalCodeValidated = true,
                            IsMobileNumberValidated = true,
                            IsComplatedRegistration = true,
                            FleetOwnershipTypeId = selectedCartableLicense!.FleetOwnershipTypeId,
                            RequestedBy_OfficeUsername = "Service",
                            IsDeleted = false,
                            IsOffice = false,
                            BirthDate = selectedCartableLicense.BirthDay,
                            Address = selectedCartableLicense?.RqsPlaceAddressStr,
                            Phone = selectedCartableLicense?.TelNo.Value.ToString(),
                            HasSpecialAccess = false
                        };

                        // An 11-character key is stored as NationalId, and the name is replaced
                        // with the cartable FullName with no family name.
                        if (nationalCodeId.Length == 11)
                        {
                            selectedUser.NationalId = nationalCodeId;
                            selectedUser.ManagerBirthDate = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.BirthDay;
                            selectedUser.ManagerName = selectedCartableLicense == null
                                ? null
                                : selectedCartableLicense.NationalCode;
                            selectedUser.Name = selectedCartableLicense!.FullName;
                            selectedUser.Family = null;
                        }

                        // Saved before the vehicle, whose owner fields are copied from this user.
                        entityContext.Users.Add(selectedUser);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    #region Save  Vehicle

                    // Matched on the plate passed in and the cartable VIN; the plate stored on a
                    // new vehicle is the caller's plate number as given.
                    var selectedVehicle = await entityContext.Vehicles!.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.PlateNo == plateNo &&
                                                  p.VIN == selectedCartableLicense.Vin).ConfigureAwait(false);
                    if (selectedVehicle == null)
                    {
                        // Built like the tracking-code vehicle, but category, usage and fuel come
                        // from the cartable row. The vehicle type is mapped from the cartable
                        // CarCategoryId cast to byte, so this line needs a category value.
                        selectedVehicle = new Vehicles()
                        {
                            VehicleGUID = Guid.NewGuid(),
                            VIN = selectedCartableLicense.Vin,
                            PlateNo = plateNo,
                            LicenseStatusId = 2,
                            IsConfirmedByOperator = true,
                            OwnerName = selectedUser.FullName,
                            OwnerNationalCode = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace()
                                ? selectedUser.NationalCode
                                : selectedUser.NationalId,
                            OwnerCellPhone = selectedUser.MobileNumber,
                            OwnerUserName = selectedUser.UserName,
                            IsDeleted = false,
                            CreatedDate = DateTime.Now,
                            DocConfirmedByService = false,
                            RegYear = DateTime.Now.ToShamsiYear(),
                            RegMonth = DateTime.Now.ToShamsiMonth(),
                            RegDay = DateTime.Now.ToShamsiDay(),
                            RequestByUser = selectedUser.FullName,
                            RequestedBy_OfficeUsername = "Service",
                            CarCategoryId = selectedCartableLicense.CarCategoryId,
                            CarUsageId = selectedCartableLicense.CarUsageId,
                            FuelTypeId = selectedCartableLicense.FuelTypeId,
                            VehicleTypeId = ((byte)selectedCartableLicense.CarCategoryId.Value).UtcmsToElrarelVehicleTypeMap(),
                            PlateTypeId = 0,
                            System = selectedCartableLicense == null ? null : selectedCartableLicense.CarSystem,
                            StyleTip = selectedCartableLicense == null ? null : selectedCartableLicense.CarTip,
                            Color = selectedCartableLicense == null ? null : selectedCartableLicense.CarColor,
                            Model = selectedCartableLicense == null ? null : selectedCartableLicense.CarModel,
                            Capacity = selectedCartableLicense == null ? null : selectedCartableLicense.CarCapacity + " " + selectedCartableLicense.CapacityUnitTitle,
                            EnginNo = selectedCartableLicense == null ? null : selectedCartableLicense.CarEnginNo,
                            ChassisNo = selectedCartableLicense == null ? null : selectedCartableLicense.CarChassisNo,
                            HasSipaad = selectedCartableLicense == null ? null : selectedCartableLicense.HasGps,
                            Age = selectedCartableLicense == null || selectedCartableLicense.CarModel is null
                                             ? null : (int?)selectedCartableLicense.CarModel.Value.VehicleAge(),
                            CapacityKg = selectedCartableLicense == null ? null : selectedCartableLicense.CapacityKg
                        };
                        // The vehicle id produced by this save is what the license lookup and
                        // insert below depend on.
                        entityContext.Vehicles.Add(selectedVehicle);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    #region Save  License

                    // Reuses an existing license for the vehicle with status 2, exactly as in the
                    // tracking-code path.
                    var selectedLicense = await entityContext.Licensing
                        .FirstOrDefaultAsync(p => p.VehicleId == selectedVehicle.VehicleId &&
                                                  p.LicenseStatusId == 2)
                        .ConfigureAwait(false);
                    if (selectedLicense == null)
                    {
                        // The status is mapped from the cartable LicenseStatusId, and the
                        // registration date comes from the cartable CreationDate. Because the
                        // UTCMS mapper case already returned above, LicenseTypeId always evaluates
                        // to 2 on this path. IsNewLicense is true only when RqsRequestTypeId is 1.
                        // NationalCode and NationalId are both copied as they are instead of being
                        // chosen between.
                        selectedLicense = new Licensing()
                        {
                            LicenseStatusId =
                                selectedCartableLicense.LicenseStatusId.ToInt32().UtcmsToElrarelLicenseStatusMap(),
                            Vin = selectedVehicle.VIN,
                            PlateNo = selectedVehicle.PlateNo,
                            VehicleId = selectedVehicle.VehicleId,
                            LicenseNumber = selectedCartableLicense.LicenseNumber,
                            LicenseDate = selectedCartableLicense.LicenseStartDate,
                            FleetTypeId = selectedCartableLicense.FleetTypeId,
                            OwnerShipTypeId = selectedCartableLicense.FleetOwnershipTypeId,
                            CarUsageId = selectedCartableLicense.CarUsageId,
                            NationalCode = selectedCartableLicense?.NationalCode,
                            OrganizationName = selectedCartableLicense.FullName,
                            NationalId = selectedCartableLicense.NationalId,
                            RequestDate = selectedCartableLicense.RqsCreationDate,
                            RequestByUser = selectedUser.UserName,
                            RegYear = selectedCartableLicense.CreationDate.Value.ToShamsiYear(),
                            RegMonth = selectedCartableLicense.CreationDate.Value.ToShamsiMonth(),
                            RegDay = selectedCartableLicense.CreationDate.Value.ToShamsiDay(),
                            UTCMSResultCode = 0,
                            UTCMSServiceTypeId = 2,
                            UTCMSTrackingCode = selectedCartableLicense.TrackingCode.ToString(),
                            UTCMSLicenseId = selectedCartableLicense.LicenseId,
                            UTCMSLastUpdate = DateTime.Now,
                            CarCategoryId = selectedCartableLicense.CarCategoryId,
                            FuelTypeId = selectedCartableLicense.FuelTypeId,
                            UTCMSExpireDate = selectedCartableLicense.LicenseExpireDate,
                            LicenseTypeId = SystemSettings.UTCMS_CodeMapper == serviceResult.LicenseCodeMapper ? 1 : 2,
                            RequestedBy_OfficeUsername = "Service",
                            IsNewLicense = selectedCartableLicense.RqsRequestTypeId == 1,
                            UtcmsRequestTypeId = selectedCartableLicense.RqsRequestTypeId,
                            IsPaid = true,
                            LicensingGUID = Guid.NewGuid(),
                            Capacity = selectedVehicle.Capacity,
                            EngineNumber = selectedVehicle.EnginNo,
                            ChassisNumber = selectedVehicle.ChassisNo,
                            InsuranceNumber = selectedCartableLicense?.InsuranceNo.ToString(),
                            InsuranceDate = selectedCartableLicense?.InsuranceDate.ToString(),
                            TechnicalDiagnosisCardNumber = selectedCartableLicense?.TechnicalDiagnosisNo,
                            TechnicalDiagnosisCardDate = selectedCartableLicense?.TechnicalDiagnosisDateStr,
                            CityBirth = selectedCartableLicense?.BirthCityTitle,
                            BirthDate = selectedCartableLicense?.BirthDayStr,
                            EducationDegreeId = selectedCartableLicense?.DegreeOfEducationId,
                            SacrificialStatusId = selectedCartableLicense?.SacrificialStatusId,
                            MilitaryServiceStatusId = selectedCartableLicense?.SoldiershipStatusId,
                            PhysicalConditionId = selectedCartableLicense?.HealthStatusId,
                            PhoneNumber = selectedCartableLicense?.TelNo.ToString(),
                            MobileNumber = selectedUser.MobileNumber,
                            VehicleTypeId = selectedCartableLicense?.VehicleTypeId == null
                                             ? null : selectedCartableLicense?.VehicleTypeId!.Value.ToByte().UtcmsToElrarelVehicleTypeMap(),
                            CarTypeId = selectedCartableLicense?.CarTypeId,
                            LicensePeriodId = selectedCartableLicense?.LicenseExpiredPeriodId,
                            BirthCityId = selectedCartableLicense?.BirthCityId,
                            BirthStateId = selectedCartableLicense?.BirthProvinceId,
                            UtcmsCreateDate = selectedCartableLicense?.CreationDate,
                            ElrarelCreateDate = DateTime.Now,
                            UtcmsAcceptDate = DateTime.Now,
                            HasSipaad = selectedCartableLicense?.HasActiveSipaadDeviceBit == 1,
                            PostalCode = selectedCartableLicense?.RqsPlacePostalCode,
                            IsDeleted = false,
                            CarHashAICard = selectedCartableLicense?.HasAicard.ToInt32(),
                            InsuranceCompanyId = selectedCartableLicense?.InsuranceCompanyId,
                        };
                        // Saved here so that LicensingId exists for the image import.
                        entityContext.Licensing.Add(selectedLicense);
                        await entityContext.SaveChangesAsync().ConfigureAwait(false);
                    }

                    #endregion

                    #region Save  Vehicle Drivers

                    // Drivers are synced from the cartable JSON list only when it is present and
                    // non-blank.
                    if (selectedCartableLicense != null && !string.IsNullOrWhiteSpace(selectedCartableLicense.DriversListJson))
                    {
                        // Deserializing with Newtonsoft.Json throws on malformed JSON, which the
                        // catch block turns into an unsuccessful result after the earlier inserts
                        // have already been committed.
                        var driversList =
                            JsonConvert
                                .DeserializeObject<
                                    List<Cartable_VehicleDriversDetailsModel>>(selectedCartableLicense
                                        .DriversListJson);
                        if (driversList != null && driversList.Count > 0)
                        {
                            foreach (var driver in driversList)
                            {
                                // Each driver's national code is linked to the vehicle in turn,
                                // with each update awaited before the next starts.
                                await VehicleDriversManagerService.UpdateElrarelVehicleDriversAsync(
                                    selectedVehicle.VehicleId, driver.NationalCode).ConfigureAwait(false);
                            }
                        }
                    }

                    #endregion

                    // Images are fetched for the new or reused license by its id, vehicle id and
                    // stored tracking code.
                    await LmsManager.ImportVehicleImagesAsync(selectedLicense.LicensingId,
                        selectedLicense.VehicleId.Value,
                        selectedLicense.UTCMSTrackingCode).ConfigureAwait(false);

                    // Reached only when no step threw an exception.
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
                }
                catch (Exception e)
                {
                    // Any exception becomes an unsuccessful result carrying the full exception
                    // text; rows saved before the failure stay in the database.
                    var detail = e.ToString();
                    return ServiceResult.GetUnSuccessful(
                        "An error occurred while updating the entries. Details: " +
                        detail);
                }
            }
        }

        #endregion
    }
}
