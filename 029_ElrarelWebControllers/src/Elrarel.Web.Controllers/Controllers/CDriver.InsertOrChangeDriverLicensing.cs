/*
 * Registers a driver's employment license: it checks the person against an identity lookup and a
 * mobile-number ownership check, then upserts the driver row matched by national code. It then
 * creates or edits the driver's license row inside one database transaction and finally stores the
 * uploaded document images. Earlier approved licenses older than a year are marked expired first.
 * Whether the current license is edited in place or replaced by a new numbered one depends on its
 * status and how close it is to its one-year anniversary. Every outcome, success or failure, is
 * returned as a ServiceResult rather than thrown, apart from faults before the transaction that
 * are not caught.
 */
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ProxyServices.Services;
using Elrarel.Security;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using Enums = Elrarel.Web.Share.Enums;
using Newtonsoft.Json;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Monitoring;
using System.Linq.Expressions;

namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {
        public async Task<ServiceResult> InsertOrChangeDriverLicensing(DriverLicensingViewModel model,
            string insertorupdate, string officeUserName)
        {
            // The six images are kept in locals and then cleared on the model; from here on only
            // these locals carry the image data, which is saved once the license row has been
            // written.
            var driverLicensingImage = model.DriverLicensingImage;
            var healthCardImage = model.DriverLicensingHealthCardImage;
            var nonAddictionImage = model.DriverLicensingNonAddictionImage;
            var drivingLicenseImage = model.DriverLicensingDrivingLicenseImage;
            var backOfDriverLicenseImage = model.DriverBackOfDriverLicenseImage;
            var endOfMilitaryServiceCardImage = model.DriverEndOfMilitaryServiceCardImage;
            model.DriverLicensingImage = model.DriverBackOfDriverLicenseImage = model.DriverBackOfDriverLicenseImage =
            model.DriverLicensingDrivingLicenseImage = model.DriverLicensingHealthCardImage = model.DriverLicensingNonAddictionImage =
            model.DriverEndOfMilitaryServiceCardImage = null;
            string requestedBy_OfficeUsername = null;
            // The model is normalized with ToEnglishNumbers before logging and validation, so the
            // mobile-prefix check and the birthday conversion below see its output.
            model.ToEnglishNumbers();
            // Logs a fixed projection of the model's fields; none of the image properties are part
            // of it.
            MonitoringExtensions.InsertLog(new
            {
                model.BirthDate,
                model.BirthPlaceCityCode,
                model.BirthPlaceCityId,
                model.BirthPlaceStateId,
                model.CertificateP1,
                model.CertificateP2,
                model.CertificateP3,
                model.CertificateVIP,
                model.DriverId,
                model.DriverLicenseId,
                model.DriverLicenseIssueDate,
                model.DrivingLicenseNumber,
                model.DriveSmartCardNumber,
                model.DrivingLicenceSerialNumber,
                model.DrivingLicenseValidationPeriodId,
                model.EductionDegreeId,
                model.Family,
                model.FleetTypeId,
                model.Gender,
                model.HasDriveSmartCard,
                model.HasFreeZoneCarTag,
                model.HasInsurance,
                model.HealthCartIssueDate,
                model.HealthCartNumber,
                model.InsuranceNumber,
                model.InsuranceTypeId,
                model.IsValidCellPhone,
                model.MobileNumber,
                model.Name,
                model.NationalCode,
                model.PhoneNumber,
                model.PhysicalConditionId,
                model.PostalCode,
                model.RequestDate,
                model.RequestInsurance,
                model.SacrificeStatusId,
                model.SoldiershipStatusId,
                model.UserName,
                model.VehiclesIds
            }, "");
            var db = DbInstance;
            {
                // The birthday string has its slashes removed and is parsed as an integer, so a
                // value such as "1370/05/12" becomes 13700512 for the lookup; a string that is not
                // all digits after removal makes Convert.ToInt32 throw here, outside any try.
                var birthday = model.BirthDate.ToShamsiShortDateString();
                birthday = birthday.Replace("/", "");

                var result = await GsbProxyService.SabtAhval_PersonInfoAsync(Convert.ToInt32(birthday), model.NationalCode);
                if (!result.IsSuccessful)
                {
                    // An unsuccessful lookup is returned to the caller unchanged, with its own
                    // message.
                    return result;
                }

                // The lookup's ReturnValue is parsed as JSON; its FirstName and LastName later
                // overwrite the driver's name, so the typed name in the model is never stored.
                NationalCodeServiceResultModel nationalResult1 =
                    JsonConvert.DeserializeObject<NationalCodeServiceResultModel>(result.ReturnValue.ToString(),
                        new JalaliDateTimeConverter());

                // Any exception in this block, including a null MobileNumber or a non-numeric
                // ReturnValue, ends in the same fixed failure message.
                try
                {
                    // Accepts only numbers beginning with "09" or "9"; anything else is rejected
                    // before the external ownership check is called.
                    if (!(model.MobileNumber.StartsWith("09") || model.MobileNumber.StartsWith("9")))
                    {
                        return ServiceResult.GetUnSuccessful("شماره تلفن همراه شما اشتباه ثبت شده است", resultMessageTitle: "پيام سيستم");
                    }

                    ServiceResult shahkarresult = await GsbProxyService.Shahkar_MobileValidationAsync(model.MobileNumber, model.NationalCode);
                    if (!shahkarresult.IsSuccessful)
                    {
                        // The failure code is read from ReturnValue: 600 gets a fixed message,
                        // while 500, -1 and 0 pass the service's own message through. Any other
                        // code falls through, and registration continues as if the check had
                        // passed.
                        var code = Convert.ToInt32(shahkarresult.ReturnValue);
                        if (code == 600)
                        {
                            return ServiceResult.GetUnSuccessful(" مالک شماره همراه اعلام شده ، راننده ، نسبت به تصحیح شماره تلفن همراه اقدام نمایید", resultMessageTitle: "پيام سيستم");
                        }
                        else if (code == 500)
                        {
                            return ServiceResult.GetUnSuccessful(shahkarresult.Message, resultMessageTitle: "پيام سيستم");
                        }
                        else if (code == -1 || code == 0)
                        {
                            return ServiceResult.GetUnSuccessful(shahkarresult.Message, resultMessageTitle: "پيام سيستم");
                        }
                    }
                }
                catch (Exception e)
                {
                    return
                        ServiceResult.GetUnSuccessful("خطا در سرویس  شاهکار - تطبیق شماره موبایل با کد ملی راننده",
                            resultMessageTitle: "پيام سيستم");
                }


                // DriverLicenseIssueDate is required; a null value throws
                // InvalidOperationException here, which is not caught.
                var dtLicenseIssueDate = model.DriverLicenseIssueDate.Value;
                // nowToCheck becomes true only when no driver with this national code exists yet,
                // and it chooses insert versus update below.
                var nowToCheck = false;
                if (dtLicenseIssueDate > DateTime.Now)
                {
                    return ServiceResult.GetUnSuccessful("تاریخ صدور گواهینامه نمیتواند بعد از تاریخ امروز باشد", "",
                        resultMessageTitle: "پيام سيستم");
                }

                // Drivers are matched by national code, not by model.DriverId, so re-submitting
                // for the same person updates the existing row.
                var Driver = await db.Drivers.FirstOrDefaultAsync(x => x.NationalCode == model.NationalCode);

                if (Driver == null)
                {
                    nowToCheck = true;
                    // A new driver is owned by the signed-in user's name; an existing driver keeps
                    // its stored UserName.
                    Driver = new Drivers() { UserName = CurrentUser.CurrentUserInfo.UserName };
                }

                Driver.BirthDate = model.BirthDate;
                Driver.BirthPlaceCityId = model.BirthPlaceCityId;
                Driver.BirthPlaceStateId = model.BirthPlaceStateId;
                // BirthPlaceCityId must match a ProvinceCities row; otherwise FirstOrDefault
                // returns null and reading CodeMapper throws.
                Driver.BirthPlaceCityCode = db.ProvinceCities.FirstOrDefault(x => x.CityId == model.BirthPlaceCityId)
                    .CodeMapper;
                Driver.MobileNumber = model.MobileNumber;
                Driver.NationalCode = model.NationalCode;
                Driver.Name = nationalResult1.FirstName;
                Driver.Family = nationalResult1.LastName;
                Driver.CertificateP1 = model.CertificateP1;
                Driver.CertificateP2 = model.CertificateP2;
                Driver.CertificateP3 = model.CertificateP3;
                Driver.CertificateVIP = model.CertificateVIP;
                Driver.InsuranceNumber = model.InsuranceNumber;
                Driver.HasInsurance = model.HasInsurance;
                Driver.SelftInsuranceTypeId = model.InsuranceTypeId;
                Driver.DrivingLicenseNumber = model.DrivingLicenseNumber;
                Driver.PostalCode = model.PostalCode;
                Driver.DrivingLicenseValidationPeriodId = model.DrivingLicenseValidationPeriodId;
                Driver.EductionDegreeId = model.EductionDegreeId;
                Driver.PhysicalConditionId = model.PhysicalConditionId;
                Driver.SacrificialStatusId = model.SacrificeStatusId;
                Driver.SoldiershipStatusId = model.SoldiershipStatusId;
                Driver.HasDriveSmartCard = model.HasDriveSmartCard;
                Driver.DriveSmartCardNumber = model.DriveSmartCardNumber;
                Driver.Gender = model.Gender;

                Driver.FleetTypeId = model.FleetTypeId;
                Driver.PhoneNumber = model.PhoneNumber;
                Driver.DriverLicenseIssueDate = model.DriverLicenseIssueDate;
                Driver.DrivingLicenceSerialNumber = model.DrivingLicenceSerialNumber;
                Driver.HealthCartNumber = model.HealthCartNumber;
                Driver.HealthCartIssueDate = model.HealthCartIssueDate;
                // A GUID is assigned only when missing, so an existing driver keeps the same
                // DriverGUID across edits.
                if (Driver.DriverGUID == null)
                    Driver.DriverGUID = Guid.NewGuid();
                // The registration year, month and day are reset to today on every call, for
                // updates as well as inserts.
                Driver.RegYear = DateTime.Now.ToShamsiYear();
                Driver.RegMonth = DateTime.Now.ToShamsiMonth();
                Driver.RegDay = DateTime.Now.ToShamsiDay();


                if (nowToCheck)
                {
                    Driver.RequestedBy_OfficeUsername = requestedBy_OfficeUsername;
                    db.Drivers.Add(Driver);
                    // Both Add and the explicit Added state are set; for an existing driver,
                    // marking it Modified makes the first save issue an update of all mapped
                    // columns.
                    db.Entry(Driver).State = EntityState.Added;
                }
                else
                {
                    db.Entry(Driver).State = EntityState.Modified;
                }

                if (!nowToCheck)
                {
                    // Sweep for existing drivers: each Approved license whose LicenseDate is more
                    // than one year before now is switched to Expired. These changes are only
                    // tracked here and are written by the first save inside the transaction.
                    var startDate = DateTime.Now.AddYears(-1);

                    var r = await db.DriverLicensing.Where(
                        x =>
                            x.DriverId == Driver.DriverId &&
                            x.LicenseStatusId == (int)Enums.DriverLicenseStatus.Approved &&
                            x.LicenseDate < startDate).ToListAsync();
                    if (r.Count > 0)
                    {
                        foreach (var record in r)
                        {
                            record.LicenseStatusId = (int)Enums.DriverLicenseStatus.Expired;
                            db.Entry(record).State = EntityState.Modified;
                        }
                    }
                }

                // Counts the driver's Expired or Rejected licenses in the database. The sweep
                // above is not saved yet, so licenses it just expired are not counted; for a new
                // driver DriverId is still unset and the query runs with that value.
                var resx = await db.DriverLicensing.CountAsync(p => p.DriverId == Driver.DriverId &&
                                                                       (p.LicenseStatusId == (int)Enums.DriverLicenseStatus.Expired ||
                                                                       p.LicenseStatusId ==
                                                                       (int)Enums.DriverLicenseStatus.Rejected)
                );
                // isAddState is true when the count is zero and is stored as IsNewLicense on the
                // license row.
                var isAddState = false;
                if (resx == 0)
                    isAddState = true;

                // Everything from the driver save to the image save shares this transaction, so a
                // failure rolls back the driver changes as well.
                using (var transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // First save: writes the driver and any expired licenses. After an insert,
                        // Driver.DriverId holds the generated key that the license queries below
                        // rely on.
                        var result1 = await db.SaveChangesAsync();

                        if (result1 > 0)
                        {
                            int driverId = Driver.DriverId;
                            // Loads the driver's licenses that are neither Expired nor Rejected;
                            // only the first row returned drives the decision below.
                            var resultDriverLicences = await db.DriverLicensing.Where(p => p.DriverId == driverId && p.LicenseStatusId != (int)Enums.DriverLicenseStatus.Expired && p.LicenseStatusId != (int)Enums.DriverLicenseStatus.Rejected).ToListAsync();

                            bool isNewLicenseNumber = false;
                            var dtNow = DateTime.Now;

                            var DriverLicensing = new DriverLicensing();
                            // With no current license, a fresh NotApproved license is created and
                            // numbered below.
                            if (resultDriverLicences.Count() == 0)
                            {
                                DriverLicensing = new DriverLicensing();
                                DriverLicensing.LicenseStatusId = (int)Enums.DriverLicenseStatus.NotApproved;
                                isNewLicenseNumber = false;
                            }
                            else
                            {
                                var oldDispatchOffice = resultDriverLicences.FirstOrDefault();
                                // An Approved license is edited in place while its one-year
                                // anniversary is still at least 30 days away. For example, if it
                                // was issued on day D, editing stays allowed until D plus one year
                                // minus 30 days.
                                if (oldDispatchOffice != null && oldDispatchOffice.LicenseStatusId == (int)Enums.DriverLicenseStatus.Approved &&
                                    oldDispatchOffice.LicenseDate.Value.AddYears(1).Date >= DateTime.Now.AddDays(30).Date)
                                {
                                    DriverLicensing = oldDispatchOffice;
                                    DriverLicensing.LicenseStatusId = (int)Enums.DriverLicenseStatus.Approved;
                                    isNewLicenseNumber = true;
                                }
                                else if (oldDispatchOffice != null &&
                                         oldDispatchOffice.LicenseStatusId != (int)Enums.DriverLicenseStatus.Approved)
                                {
                                    DriverLicensing = oldDispatchOffice;
                                    DriverLicensing.LicenseStatusId = (int)Enums.DriverLicenseStatus.NotApproved;
                                    isNewLicenseNumber = true;
                                }
                                else
                                {
                                    // Otherwise the current license is Approved and within 30 days
                                    // of its anniversary, or already past it. A new NotApproved
                                    // license starts one day after the old anniversary (issue day
                                    // D gives D plus one year plus one day), and the old one is
                                    // marked Expired.
                                    DriverLicensing = new DriverLicensing();
                                    isNewLicenseNumber = false;

                                    if (oldDispatchOffice.LicenseDate != null)
                                        dtNow = oldDispatchOffice.LicenseDate.Value.AddYears(1).AddDays(1);

                                    DriverLicensing.LicenseStatusId = (int)Enums.DriverLicenseStatus.NotApproved;

                                    if (oldDispatchOffice != null)
                                        oldDispatchOffice.LicenseStatusId =
                                            (int)Enums.DriverLicenseStatus.Expired;
                                }
                            }

                            // Only new licenses get a number and dates; edited licenses keep their
                            // LicenseNumber, RequestDate and LicenseDate.
                            if (isNewLicenseNumber == false)
                            {
                                // The number counts all of the driver's licenses in the database,
                                // whatever their status. For national code "1234567890" with two
                                // existing rows, licenseNumber is 3 and the result is
                                // "100123456789003".
                                var intDispatchLicence =
                                    await db.DriverLicensing
                                        .CountAsync(p => p.DriverId == driverId);

                                var licenseNumber = intDispatchLicence + 1;
                                DriverLicensing.LicenseNumber = "100" + model.NationalCode + licenseNumber.ToString("00");

                                DriverLicensing.RequestDate = DateTime.Now;
                                DriverLicensing.LicenseDate = dtNow;
                            }
                            // These fields are refreshed from the model on both new and edited
                            // licenses.
                            DriverLicensing.DriverId = driverId;
                            DriverLicensing.NationalCode = model.NationalCode;
                            DriverLicensing.BirthDate = model.BirthDate;
                            DriverLicensing.BirthPlaceCityCode = await db.ProvinceCities.Where(x => x.CityId == model.BirthPlaceCityId).Select(x => x.CodeMapper).FirstOrDefaultAsync();
                            DriverLicensing.BirthPlaceCityId = model.BirthPlaceCityId;
                            DriverLicensing.BirthPlaceStateId = model.BirthPlaceStateId;
                            DriverLicensing.MobileNumber = model.MobileNumber;
                            DriverLicensing.IsNewLicense = isAddState;
                            DriverLicensing.RequestByUser = CurrentUser.CurrentUserInfo.UserName;
                            // This value is the local set to null at the start of the method, and
                            // the driver insert above stores the same value.
                            DriverLicensing.RequestedBy_OfficeUsername = requestedBy_OfficeUsername;

                            // When a health card number is given, HealthCartIssueDate must also
                            // have a value. The card expires exactly one year after it is issued.
                            if (!model.HealthCartNumber.IsNullOrEmptyOrWhiteSpace())
                            {
                                DriverLicensing.HealthCardExpiredDate = model.HealthCartIssueDate.Value.AddYears(1);
                                DriverLicensing.HealthCardIssueDate = model.HealthCartIssueDate;
                                DriverLicensing.HealthCardNumber = model.HealthCartNumber;
                            }

                            // New licenses get a GUID and are inserted; edited ones, already
                            // tracked from the query above, are marked Modified.
                            if (!isNewLicenseNumber)
                            {
                                DriverLicensing.DriverLicenseGUID = DriverLicensing.DriverLicenseGUID == null ? Guid.NewGuid() : DriverLicensing.DriverLicenseGUID;
                                db.DriverLicensing.Add(DriverLicensing);
                                db.Entry(DriverLicensing).State = EntityState.Added;

                            }
                            else
                            {
                                db.Entry(DriverLicensing).State = EntityState.Modified;

                            }



                            // Second save: writes the license row and, in the replacement case,
                            // the old license's Expired status.
                            var result2 = await db.SaveChangesAsync();

                            if (result2 > 0)
                            {
                                // Each image is stored under the driver's id with its document
                                // type from DocTypeMapper, using the locals captured at the start.
                                var result_1 = ImageUtilities.SaveImages(driverLicensingImage, Driver.DriverId,
                                    (int)DocTypeMapper.DriverDriverLicensingImage);
                                var result_2 = ImageUtilities.SaveImages(healthCardImage,
                                    Driver.DriverId, (int)DocTypeMapper.DriverHealthCardImage);
                                var result_3 = ImageUtilities.SaveImages(nonAddictionImage,
                                    Driver.DriverId, (int)DocTypeMapper.DriverNonAddictionImage);
                                var result_4 = ImageUtilities.SaveImages(drivingLicenseImage,
                                    Driver.DriverId, (int)DocTypeMapper.DriverLicensingDrivingLicenseImage);
                                var result_5 = ImageUtilities.SaveImages(backOfDriverLicenseImage,
                                    Driver.DriverId, (int)DocTypeMapper.DriverBackOfDriverLicenseImage);
                                var result_6 = ImageUtilities.SaveImages(endOfMilitaryServiceCardImage,
                                    Driver.DriverId, (int)DocTypeMapper.DriverEndOfMilitaryServiceCardImage);

                                // One more save runs before Commit, so anything the image step
                                // leaves tracked in this context is written inside the same
                                // transaction.
                                await db.SaveChangesAsync();

                                transaction.Commit();
                                string message = "پروانه اشتغال شما با موفقیت ثبت گردید . جهت تمدید پروانه میتوانید از یک ماه قبل از انقضای آن اقدام نمایید";
                                // The success message differs only by whether an existing license
                                // was edited or a new one was created.
                                if (isNewLicenseNumber)
                                    message = "پروانه اشتغال شما با موفقیت مورد ویرایش قرار گرفت. جهت تمدید پروانه جدید از یکماه قبل از انقضای پروانه قبلی خود اقدام نمایید";
                                return ServiceResult.GetSuccessful(message, resultMessageTitle: "پيام سيستم");
                            }
                        }
                        else
                        {
                            // Reached when the first save writes no rows; the transaction is
                            // rolled back and a generic failure is returned.
                            transaction.Rollback();
                            return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .", resultMessageTitle: "پيام سيستم");
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception inside the transaction rolls it back, is logged through
                        // ElmahLog, and is reported with the same generic message.
                        transaction.Rollback();
                        e.ElmahLog();
                        return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .", resultMessageTitle: "پيام سيستم");
                    }
                }

                // Reached when the second save reports no rows; the using block has already
                // disposed the transaction without calling Commit.
                return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد ، لطفا پس از بررسی صحت اطلاعات  مجددا اقدام کنید .", resultMessageTitle: "پيام سيستم");
            }
        }

    }
}
