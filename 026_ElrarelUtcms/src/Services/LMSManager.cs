/*
 * Imports a driver-licence request from the UTCMS web service into the local database, keyed by
 * the tracking code stored on an existing licensing row. SendRequestToUTCMS loads that row, asks
 * the service for requests with that code, and for each returned item checks it against the
 * registered user and the configured municipality. It then, in one database transaction per item,
 * records a DriverRequestLicense snapshot, overwrites the driver and licensing rows, links the
 * driver to vehicles found by plate number, and replaces the licence's fleet-type rows. Every
 * outcome, including service and database failures, is returned as a ServiceResult rather than
 * thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Data.Entity;
using Elrarel.Web.DAL;
using Elrarel.Share;
using System.ServiceModel;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Newtonsoft.Json;
using Elrarel.Web.Share;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// Returns a successful result only after every item from the service is validated and
        /// saved; the first failed check or exception ends the call with an unsuccessful result
        /// carrying a message.
        /// </summary>
        public static async Task<ServiceResult> SendRequestToUTCMS(long driverLicensingId)
        {
            try
            {
                // The context is captured once so the lookups, the per-item transactions and the
                // tracked entities below all share the same context and change tracker.
                var dbInstance = DbInstance;
                // The licensing row is tracked (no AsNoTracking), so the field assignments made to
                // it later are written by SaveChanges.
                var lic = dbInstance.DriverLicensing.FirstOrDefault(p => p.DriverLicenseId == driverLicensingId);
                if (lic == null) return ServiceResult.GetUnSuccessful("درخواست پروانه مورد نظر یافت نشد");
                decimal UTCMSTrackingCode = 0;
                // A tracking code that cannot be converted throws here, and the outer catch
                // returns that exception's message.
                UTCMSTrackingCode = Convert.ToDecimal(lic.UTCMSTrackingCode);
                // The tracking code is the only filter carrying a value; the other arguments are
                // passed as 0, 100 and nulls, and the call is authenticated with the UTCMS
                // credentials from SystemSettings.
                var validResult = await client.GetDriverRequestList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, 0, 100, null, null, null, null, UTCMSTrackingCode);
                // An empty or missing list ends the call before any transaction is opened, so
                // nothing is written.
                if (validResult.ObjList == null || validResult.ObjList.Count == 0) return ServiceResult.GetUnSuccessful("درخواستی با این کد پیگیری یافت نشد");
                // Every item updates the same licensing row and driver, so when several items come
                // back the last one processed decides their final values; earlier items stay
                // committed if a later one fails.
                foreach (var item in validResult.ObjList)
                {
                    // Each item gets its own transaction; a return from inside the try leaves the
                    // using block without Commit, so nothing from that item's transaction is
                    // committed.
                    using (var dbCtxtTransaction = dbInstance.Database.BeginTransaction())
                    {
                        try
                        {
                            // The user is read without tracking because it is only compared and
                            // its UserName copied, never modified.
                            var selectedUser = dbInstance.Users.AsNoTracking().FirstOrDefault(p => p.NationalCode.Equals(lic.NationalCode));
                            if (selectedUser == null) return ServiceResult.GetUnSuccessful("راننده مورد نظر ثبت نام نشده است : کد ملی : " + lic.NationalCode);


                            // Right(10) is applied to both numbers, so only their ten-character
                            // tails are compared; for example 09121234567 and 9121234567 both give
                            // 9121234567 and pass.
                            if (item.MobileNumber.ToString().Right(10) != selectedUser.MobileNumber.Right(10)) return ServiceResult.GetUnSuccessful("شماره موبایل متقاضی تغییر کرده است");
                            if (item.NationalCode != lic.NationalCode) return ServiceResult.GetUnSuccessful("کد ملی و کد رهگیری با هم همخوانی ندارد");
                            // The request must target the municipality configured in
                            // SystemSettings, otherwise it is rejected before anything is saved.
                            if (item.MunicipalityId != SystemSettings.UTCMS_MunicipalityId) return ServiceResult.GetUnSuccessful("شهر مورد تقاضای پروانه اشتباه انتخاب شده است");
                            // A non-empty FleetTypeList is required here because its Max is taken
                            // later, and Max on an empty sequence would throw.
                            if (item.FleetTypeList == null || item.FleetTypeList.Count == 0) return ServiceResult.GetUnSuccessful("نوع کاربری پروانه نامعتبر است");
                            // Stores a snapshot of the service item; car info and fleet types are
                            // kept as JSON text, the resolution fields start as null, and the Reg
                            // fields hold the insert date split by the ToShamsi extensions.
                            dbInstance.DriverRequestLicense.Add(new DriverRequestLicense()
                            {
                                Address = item.Address,
                                AddressCityName = item.AddressCityName,
                                AddressProvinceName = item.AddressProvinceName,
                                AddressTownshipName = item.AddressTownshipName,
                                BirthDate = item.BirthDate,
                                BirthPlaceCityId = item.BirthPlaceCityId,
                                BirthPlaceProvinceId = item.BirthPlaceProvinceId,
                                CertificateBackImageId = item.CertificateBackImageId,
                                CertificateFrontImageId = item.CertificateFrontImageId,
                                CertificateP1 = item.CertificateP1,
                                CertificateP2 = item.CertificateP2,
                                CertificateP3 = item.CertificateP3,
                                CertificateVIP = item.CertificateVIP,
                                CreationDate = item.CreationDate,
                                DriveSmartCardNumber = item.DriveSmartCardNumber,
                                DriverLicenseExpirePeriodId = (int?)item.DriverLicenseExpirePeriodId,
                                DriverLicenseExtendPeriodId = (int?)item.DriverLicenseExtendPeriodId,
                                DriverRequestId = item.DriverRequestId,
                                DrivingLicenseIssueDate = item.DrivingLicenseIssueDate,
                                DrivingLicenseNumber = item.DrivingLicenseNumber,
                                DrivingLicenseValidationPeriodId = (int?)item.DrivingLicenseValidationPeriodId,
                                EducationDegreeId = (int?)item.EducationDegreeId,
                                EmailField = item.Email,
                                ExpertDescription = item.ExpertDescription,
                                Family = item.Family,
                                FatherName = item.FatherName,
                                Gender = (int?)item.Gender,
                                HasDriveSmartCard = item.HasDriveSmartCard,
                                HasInsurance = item.HasInsurance,
                                HealthCardExpiredDate = item.HealthCardExpiredDate,
                                HealthCardImageId = item.HealthCardImageId,
                                HealthCardIssueDate = item.HealthCardIssueDate,
                                IdentityNo = item.IdentityNo,
                                InsuranceNumber = item.InsuranceNumber,
                                InsuranceTypeId = (int?)item.InsuranceTypeId,
                                JobDoneImageId = item.JobDoneImageId,
                                LastConfirmDate = item.LastConfirmDate,
                                LastEditDate = item.LastEditDate,
                                LastEditExpertId = item.LastEditExpertId,
                                LastEditLicenseDate = item.LastEditLicenseDate,
                                LastEditLicenseExpertId = item.LastEditLicenseExpertId,
                                LicenseIssueDate = item.DrivingLicenseIssueDate,
                                LicenseIssueExpertId = item.LicenseIssueExpertId,
                                LicenseNumber = item.LicenseNumber,
                                LicenseSerialNumber = item.LicenseSerialNumber,
                                LicenseStartDate = item.LicenseStartDate,
                                MisdiagnosisImageId = item.MisdiagnosisImageId,
                                MobileNumber = item.MobileNumber,
                                MunicipalityId = item.MunicipalityId,
                                Name = item.Name,
                                NationalCode = item.NationalCode,
                                PersonPicId = item.PersonPicId,
                                PhoneNumber = item.PhoneNumber,
                                PhysicalConditionId = (int?)item.PhysicalConditionId,
                                PostalCode = item.PostalCode,
                                ProvinceId = item.ProvinceId,
                                RequestInsurance = item.RequestInsurance,
                                RequestStatus = (int?)item.RequestStatus,
                                RequestType = (int?)item.RequestType,
                                SacrificeStatusId = (int?)item.SacrificeStatusId,
                                ServiceCityName = item.ServiceCityName,
                                SoldershipImageId = item.SoldershipImageId,
                                SoldiershipStatusId = (int?)item.SoldiershipStatusId,
                                TrackingCode = item.TrackingCode,
                                LstLMS_CarInfo = item.lstLMS_CarInfo != null ? JsonConvert.SerializeObject(item.lstLMS_CarInfo) : null,
                                InsertDate = DateTime.Now,
                                TotalCount = item.TotalCount,
                                IsResolved = null,
                                ResolvedByUserName = null,
                                ResolvedLicesningId = null,
                                RequestByUser = selectedUser.UserName,
                                RequestedBy_OfficeUsername = lic.RequestedBy_OfficeUsername,
                                DevCode = null,
                                DevDesc = null,
                                FleetTypeList = item.FleetTypeList != null && item.FleetTypeList.Count > 0 ? JsonConvert.SerializeObject(item.FleetTypeList) : null,
                                RegYear = DateTime.Now.ToShamsiYear(),
                                RegMonth = DateTime.Now.ToShamsiMonth(),
                                RegDay = DateTime.Now.ToShamsiDay()
                            });

                            //Driver & Licensing
                            var selectedDriver = dbInstance.Drivers.FirstOrDefault(p => p.NationalCode == selectedUser.NationalCode);
                            // The driver is found by the user's national code; if no row matches,
                            // this first assignment throws and the inner catch rolls back and
                            // returns the message.
                            selectedDriver.Name = item.Name;
                            selectedDriver.Family = item.Family;
                            selectedDriver.NationalCode = item.NationalCode;
                            // Nullable phone numbers from the service become an empty string when
                            // missing, otherwise their numeric text.
                            selectedDriver.MobileNumber = item.MobileNumber.HasValue ? item.MobileNumber.ToString() : "";
                            selectedDriver.BirthDate = item.BirthDate;
                            selectedDriver.BirthPlaceCityCode = "";
                            selectedDriver.BirthPlaceCityId = item.BirthPlaceCityId;
                            selectedDriver.BirthPlaceStateId = 0;
                            selectedDriver.DrivingLicenseNumber = item.DrivingLicenseNumber;
                            selectedDriver.CertificateP1 = item.CertificateP1;
                            selectedDriver.CertificateP2 = item.CertificateP2;
                            selectedDriver.CertificateP3 = item.CertificateP3;
                            selectedDriver.CertificateVIP = item.CertificateVIP;
                            selectedDriver.HasInsurance = item.HasInsurance;
                            selectedDriver.RequestInsurance = item.RequestInsurance;
                            selectedDriver.InsuranceNumber = item.InsuranceNumber;
                            // A missing insurance type is stored as 0 because this column takes a
                            // plain byte.
                            selectedDriver.SelftInsuranceTypeId = item.InsuranceTypeId.HasValue ? item.InsuranceTypeId.Value : (byte)0;
                            selectedDriver.PostalCode = item.PostalCode;
                            selectedDriver.DrivingLicenseValidationPeriodId = (int?)item.DrivingLicenseValidationPeriodId;
                            selectedDriver.UserName = selectedUser.UserName;
                            selectedDriver.HasDriveSmartCard = item.HasInsurance;
                            selectedDriver.HasFreeZoneCarTag =  null;
                            selectedDriver.EductionDegreeId = (int?)item.EducationDegreeId;
                            selectedDriver.PhysicalConditionId = (int?)item.PhysicalConditionId;
                            selectedDriver.SacrificialStatusId = (int?)item.SacrificeStatusId;
                            selectedDriver.SoldiershipStatusId = (int?)item.SoldiershipStatusId;
                            // Gender maps to true when the service value is 1 or absent, and to
                            // false for any other value.
                            selectedDriver.Gender = item.Gender.HasValue ? item.Gender.Value == 1 : true;
                            selectedDriver.DriveSmartCardNumber = item.DriveSmartCardNumber;
                            selectedDriver.PhoneNumber = item.PhoneNumber.HasValue ? item.PhoneNumber.ToString() : "";
                            selectedDriver.DriverLicenseIssueDate = item.DrivingLicenseIssueDate;
                            selectedDriver.DrivingLicenceSerialNumber = item.DrivingLicenseNumber;
                            selectedDriver.DrivingLicenseNumber = item.DrivingLicenseNumber;
                            selectedDriver.HealthCartNumber = "";
                            selectedDriver.HealthCartIssueDate = item.HealthCardIssueDate;
                            selectedDriver.CreateDate = item.CreationDate;
                            // An existing GUID is kept; a new one is generated only when the
                            // driver has none.
                            selectedDriver.DriverGUID = selectedDriver.DriverGUID ?? Guid.NewGuid();
                            selectedDriver.RegYear = DateTime.Now.ToShamsiYear();
                            selectedDriver.RegMonth = DateTime.Now.ToShamsiMonth();
                            selectedDriver.RegDay = DateTime.Now.ToShamsiDay();

                            //Licensing
                            lic.LicenseNumber = null;
                            // The licensing row is rewritten from the service item; the licence
                            // number and date are cleared, and FleetTypeId is set to 0 here and
                            // replaced further down by the highest fleet type in the item.
                            lic.MunicipalityCode = item.MunicipalityId.ToString();
                            lic.FleetTypeId = 0;
                            lic.NationalCode = item.NationalCode;
                            lic.BirthDate = item.BirthDate;
                            lic.BirthPlaceCityId = item.BirthPlaceCityId;
                            lic.BirthPlaceStateId = item.BirthPlaceProvinceId;
                            lic.MobileNumber = item.MobileNumber.ToString();
                            lic.LicenseDate = null;
                            lic.RequestDate = item.CreationDate;
                            // The status is set to 21, and the check after the transaction reads
                            // this field again.
                            lic.LicenseStatusId = 21;
                            lic.RequestByUser = selectedUser.UserName;
                            lic.HealthCardExpiredDate = item.HealthCardExpiredDate;
                            lic.HealthCardIssueDate = item.HealthCardIssueDate;


                            //Vehicle & VehicleDriver
                            if (item.lstLMS_CarInfo != null && item.lstLMS_CarInfo.Count > 0)
                            {
                                // Only cars that resolve to a known vehicle are linked; the rest
                                // are skipped without failing the item.
                                foreach (var car in item.lstLMS_CarInfo)
                                {
                                    // Only Part2 is checked for null; a null Part3 makes .Value
                                    // throw, which the inner catch turns into a rollback.
                                    if (car.IRCarTagPart2 == null) continue;
                                    // The plate is built as Part2, Part3 padded to two digits,
                                    // Part4, then Part1, e.g. 12, 5, 345, 67 gives "120534567",
                                    // which becomes the integer 120534567; text that is not
                                    // numeric or exceeds the int range throws and rolls the item
                                    // back.
                                    var plateNo = car.IRCarTagPart2.ToString() + car.IRCarTagPart3.Value.ToString("00") + car.IRCarTagPart4.ToString() + car.IRCarTagPart1.ToString();
                                    var intPlate = Convert.ToInt32(plateNo);
                                    // Any licensing row with this plate and a vehicle attached
                                    // supplies the vehicle; it is read without tracking because it
                                    // is only used for its VehicleId.
                                    var vLic = dbInstance.Licensing.AsNoTracking().FirstOrDefault(p => p.PlateNo == intPlate && p.VehicleId != null);
                                    if (vLic == null) continue;
                                    // Checking for an existing link keeps a second import from
                                    // adding a duplicate driver-vehicle row; new links are marked
                                    // valid and accepted at creation, with "SystemLMS" as their
                                    // description.
                                    var vd = dbInstance.VehicleDrivers.FirstOrDefault(p => p.VehicleId == vLic.VehicleId && p.DriverId == selectedDriver.DriverId);
                                    if (vd == null)
                                        dbInstance.VehicleDrivers.Add(new VehicleDrivers()
                                        {
                                            VehicleId = (int)vLic.VehicleId,
                                            DriverId = selectedDriver.DriverId,
                                            CreateDate = DateTime.Now,
                                            AcceptedDate = DateTime.Now,
                                            RejectedDate = null,
                                            DeletedByDriverDate = null,
                                            DeletedByVehicleOwnerDate = null,
                                            IsValid = true,
                                            IsAddedByOwner = null,
                                            Description = "SystemLMS"
                                        });
                                }
                            }
                            //FleetType & DriverLicensingRequestFleetTypes
                            lic.FleetTypeId = item.FleetTypeList.Max();

                            // The highest fleet type id decides acceptance: a list of 1 and 4
                            // gives 4 and is rejected, while 2 and 3 gives 3 and continues.
                            if (lic.FleetTypeId > 3)
                            {
                                // The rollback is explicit here because this check sits after all
                                // the entity changes but before SaveChanges.
                                dbCtxtTransaction.Rollback();
                                return ServiceResult.GetUnSuccessful("نوع کاربری پروانه اشتباه انتخاب شده است");
                            }

                            // The licence's fleet-type rows are replaced rather than merged: all
                            // existing rows are removed and one row is added per list entry, so
                            // duplicate entries in the list produce duplicate rows.
                            var fleetTypes = dbInstance.DriverLicensingRequestFleetTypes.Where(p => p.DriverLicenseId == lic.DriverLicenseId).ToList();
                            if (fleetTypes.Count > 0)
                            {
                                dbInstance.DriverLicensingRequestFleetTypes.RemoveRange(fleetTypes);
                            }
                            foreach (var fleetType in item.FleetTypeList)
                            {
                                dbInstance.DriverLicensingRequestFleetTypes.Add(new DriverLicensingRequestFleetTypes()
                                {
                                    DriverLicensingFleetTypeId = fleetType,
                                    DriverLicenseId = lic.DriverLicenseId
                                });
                            }

                            // SaveChanges writes the request snapshot, driver, licensing, vehicle
                            // links and fleet types together, and Commit makes them permanent only
                            // if that save succeeds.
                            dbInstance.SaveChanges();
                            dbCtxtTransaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the item's work, including a null driver, a bad
                            // plate or a failed save, rolls the transaction back and returns the
                            // exception message behind a fixed prefix.
                            dbCtxtTransaction.Rollback();
                            return ServiceResult.GetUnSuccessful("خطای ناشناخته : " + ex.Message);
                        }
                        if (lic.LicenseStatusId != 21)
                        {
                            var res = await ImportDriverImagesAsync(lic.DriverLicenseId, lic.DriverId, lic.UTCMSTrackingCode);

                            // The item's data is already committed at this point, so an image
                            // failure is reported as an unsuccessful result while the saved
                            // request remains.
                            if (!res.IsSuccessful) return ServiceResult.GetUnSuccessful("درخواست ثبت شد ولی تصاویر انتقال نیافت - به پشتیبانی اطلاع دهید");
                        }
                    }
                }
                // Reached only after every returned item passes its checks and commits without an
                // early return.
                return ServiceResult.GetSuccessful("درخواست با موفقیت ثبت شد");
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException comes from the WCF client when the UTCMS service
                // cannot be reached, and is reported with its own fixed message.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                // Any other failure outside the item transactions, such as a bad tracking code or
                // a service error, is returned with the raw exception message.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        }
}
