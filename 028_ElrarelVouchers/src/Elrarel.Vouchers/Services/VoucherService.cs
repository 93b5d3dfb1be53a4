/*
 * Issues freight vouchers and answers queries about them against the ElrarelEntities database.
 * SaveAsync first calls validateRequest, which checks the vehicle licence, the client channel, the
 * company, the driver and an optional weighbridge record, and returns the ids it found. SaveAsync
 * then inserts the voucher and its receivers, charges the requester's wallet, marks the voucher
 * paid and confirmed, and calls sendMessageAsync to text the owner and the driver. The remaining
 * static methods are read-only lookups, listings and counts, several of them filtered by requester
 * username or by the calendar day of VoucherDate. Every method that reads the database works
 * through its own new context, so no state carries from one call to the next.
 */
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Payment.Services;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Vouchers.Models;
using Elrarel.Models.SMS;
using Elrarel.Models.Core;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using PA.Framework;
using Elrarel.Customize.Fennodex;
using Elrarel.Models.Payment;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using System.Data.Entity.SqlServer;

namespace Elrarel.Vouchers.Services
{
    public class VoucherService
    {

        /// <summary>
        /// Each read of this property builds a new ElrarelEntities, so two reads never share a
        /// change tracker. A method that runs several queries against one context keeps the
        /// instance in a local, as validateRequest does.
        /// </summary>
        static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Returns validateRequest's failure unchanged. On success, ReturnValue is a
        /// VoucherResultModel whose TrackId and TrackingCode both hold the new VoucherInformationId
        /// as text. voucherDateByService replaces the voucher date, and null means the current
        /// time. The work is committed in several SaveChanges calls, so a failure after the first
        /// insert leaves the voucher row stored with state NotConfirmed and IsPaid false.
        /// </summary>
        public static async Task<ServiceResult> SaveAsync(VoucherModel param, int clientTypeId, DateTime? voucherDateByService = null)
        {
            // When the session reports the ssomti agent type, clientTypeId becomes 6 whatever the
            // caller passed. validateRequest sees that value, and it is stored in ClientTypeId.
            if(Elrarel.Web.Share.SessionManager.ClientAgentType == ClientAgentTypesEnums.ssomti)
            {
                clientTypeId = 6;
            }

            // VoucherDate supplies the stored date, the Shamsi RegYear, RegMonth and RegDay
            // fields, and the same-day count taken before the SMS, so all of them describe one
            // moment.
            DateTime VoucherDate = voucherDateByService.HasValue ? voucherDateByService.Value : DateTime.Now;

            DateTime dt = DateTime.Now.AddSeconds(-10);
            if (dt.Date != DateTime.Now.Date)
                dt = DateTime.Now.Date;

            using (ElrarelEntities db = new ElrarelEntities())
            {

                #region action

                // Validation runs before the try block, so an exception inside validateRequest is
                // not logged here and reaches the caller.
                var validateResult = validateRequest(param, clientTypeId);
                if (validateResult.IsSuccessful == false)
                {
                    return validateResult;
                }

                // The cast holds because validateRequest's only successful return carries a
                // VoucherValidateResultModel.
                VoucherValidateResultModel validateResultParams = (VoucherValidateResultModel)validateResult.ReturnValue;

                // The voucher starts NotConfirmed and unpaid, and those fields change only after
                // the wallet charge succeeds. PlateTypeId compares the third and fourth characters
                // of the plate's text with "21". For 122134567 they are "21", which gives Single;
                // for 123456789 they are "34", which gives Double. RequestedBy_OfficeUsername is
                // filled only for an authenticated user and is null otherwise.
                VoucherInformations newVoucher = new VoucherInformations()
                {
                    PlateNo = param.PlateNo,
                    VoucherDate = VoucherDate,
                    CompanyId = validateResultParams.CompanyId,
                    VehicleId = validateResultParams.VehicleId,
                    SenderStreetID = param.SenderStreetId,
                    SenderName = param.SenderName,
                    ClientTypeId = clientTypeId,
                    SenderNationalCode = param.SenderNationalCode,
                    GoodsWeightID = param.WeightId,
                    GoodsPackingID = param.PackingId,
                    GoodsPackageCount = param.PackageCount,
                    SenderRegionID = param.SenderRegionId,
                    SenderTypeID = param.SenderPeronalityId,
                    StartTimeID = param.StartTimeId,
                    EndTimeID = param.EndTimeId,
                    RequestedByUserName = param.RequestedByUserName,
                    DriverID = validateResultParams.DriverId,
                    GoodsTypeID = param.GoodTypeId,
                    RegYear = VoucherDate.ToShamsiYear(),
                    RegMonth = VoucherDate.ToShamsiMonth(),
                    RegDay = VoucherDate.ToShamsiDay(),
                    SenderMobile = param.SenderMobile,
                    SenderPhone = param.SenderPhone,
                    SenderAddress = param.SenderAddress,
                    SenderPostalCode = param.SenderPostalCode,
                    DriverPhoneNumber = validateResultParams.DriverMobileNumber,
                    PlateTypeId = param.PlateNo.ToString().Substring(2, 2) == "21" ? (int)PlateTypesEnums.Single : (int)PlateTypesEnums.Double,
                    VoucherStateId = (int)VoucherStateEnums.NotConfirmed,
                    DriverNationalCode = param.DriverNationalCode,
                    SenderLat = param.SenderlocationLat,
                    SenderLong = param.SenderlocationLong,
                    WeighbridgeId = param.WeighbridgeTrackingCode,
                    RequestedBy_OfficeUsername = Elrarel.Web.Share.Security.CurrentUser.IsAuthenticated ? Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername : null,
                    VoucherGuid = Guid.NewGuid(),
                    CarUsageId = validateResultParams.CarUsageId,
                    CarCategoryId = validateResultParams.CarCategoryId,
                    LicensingId = validateResultParams.LicensingId,
                    IsPaid = false
                };

                try
                {
                    // The entity returned by Add is the tracked one. After SaveChanges its
                    // VoucherInformationId is reused as the receivers' link, the wallet FnId, the
                    // SMS key and the tracking code.
                    newVoucher = db.VoucherInformations.Add(newVoucher);
                    // SaveChanges returns the number of rows written. Zero means the voucher was
                    // not inserted, and the method stops with code 670 before any receiver or
                    // payment work.
                    int result = db.SaveChanges();
                    if (result == 0)
                        return ServiceResult.GetUnSuccessful("باربرگ ثبت نشد ", 670);

                    //insert receivers
                    List<VoucherRecivers> receivers = new List<VoucherRecivers>();
                    // One VoucherRecivers row is built per entry in param.Receivers, each linked
                    // to the new voucher. validateRequest has already rejected a null or empty
                    // list, so this loop runs at least once.
                    foreach (var receiver in param.Receivers)
                    {
                        VoucherRecivers newReceiver = new VoucherRecivers()
                        {
                            VoucherInformationId = newVoucher.VoucherInformationId,
                            ReceiverName = receiver.ReceiverName,
                            ReceiverNationalCode = receiver.ReceiverNationalCode,
                            ReceiverMobile = receiver.ReceiverMobile,
                            ReceiverPhone = receiver.ReceiverPhone,
                            ReceiverAddress = receiver.ReceiverAddress,
                            ReceiverPostalCode = receiver.ReceiverPostalCode,
                            ReceiverRegionID = receiver.ReceiverRegionId,
                            ReceiverStreetID = receiver.ReceiverStreetId,
                            ReciverTypeID = receiver.ReciverPersonalityId,
                            ReceiverLat = receiver.ReceiverlocationLat,
                            ReceiverLong = receiver.ReceiverlocationLong
                        };
                        receivers.Add(newReceiver);
                    }

                    db.VoucherRecivers.AddRange(receivers);
                    // Because the list is never empty, a zero result means no receiver row was
                    // written. The voucher row from the first save stays in place, and the method
                    // returns code 669.
                    int receicersResult = db.SaveChanges();
                    if (receicersResult == 0)
                        return ServiceResult.GetUnSuccessful("باربرگ ثبت نشد ", 669);


                    // The charge is the Amount of the product returned by
                    // ProductService.VoucherPrice. A failed lookup is returned as it is, again
                    // leaving the unpaid voucher stored. Amount.Value throws when Amount is null,
                    // and the catch below handles that.
                    var productInq = ProductService.VoucherPrice();
                    if (productInq.IsSuccessful == false)
                    {
                        return productInq;
                    }
                    var product = (ProductModel)productInq.ReturnValue;
                    int amount = product.Amount.Value;

                    // Under the Fennodex customization, vouchers requested by three specific
                    // usernames are charged 1 instead of the product amount. Every other requester
                    // pays the product amount.
                    if(SystemSettings.Customize == CustomizeEnums.Fennodex)
                    {
                        if(param.RequestedByUserName == "user_alpha" || param.RequestedByUserName == "user_beta" || param.RequestedByUserName == "user_gamma")
                            amount = 1;
                    }

                    // The wallet transaction is tied to this voucher through FnId. It also carries
                    // the product ids and a readable plate string in MoreDetails.
                    var decreaseWalletResult = await WalletService.DecreaseWalletAsync(new TransactionModel()
                        {
                            Amount = amount,
                            RequestedByUser = newVoucher.RequestedByUserName,
                            FnId = newVoucher.VoucherInformationId,
                            RequestedBy_OfficeUsername = newVoucher.RequestedBy_OfficeUsername,
                            ProductId = product.ProductId,
                            ProductTypeId = product.ProductTypeId,
                            MoreDetails = "پلاک : " + param.PlateNo.Plate2HumanRead()
                    });

                    // On a failed charge, the wallet's message is saved in VoucherErrorDesc and
                    // the wallet result is returned. The voucher keeps state NotConfirmed and
                    // IsPaid false.
                    if(decreaseWalletResult.IsSuccessful == false)
                    {
                        newVoucher.VoucherErrorDesc = decreaseWalletResult.Message;
                        db.SaveChanges();
                        return decreaseWalletResult;
                    }

                    // Counts this plate's vouchers with state id 1 on the same calendar day as
                    // VoucherDate. The count is taken before the new voucher's state is updated
                    // below, and sendMessageAsync receives it plus one. For example, a count of 2
                    // produces a message reporting 3.
                    var voucherCount = db.VoucherInformations.Count(p => p.PlateNo == param.PlateNo && p.VoucherStateId == 1 && DbFunctions.TruncateTime(p.VoucherDate) == DbFunctions.TruncateTime(VoucherDate));
                    string faPlateNo = param.PlateNo.Plate2HumanRead();

                    // Paid and confirmed are set together in one save, and only after the wallet
                    // has been charged.
                    newVoucher.IsPaid = true;
                    newVoucher.VoucherStateId = (int)VoucherStateEnums.Confirmed;
                    db.SaveChanges();

                    // sendMessageAsync returns true on every path, including after catching an
                    // exception. Its result therefore never changes the outcome, and the voucher
                    // stays confirmed whether or not the texts go out.
                    var isSent = await sendMessageAsync(voucherCount + 1, newVoucher.PlateNo, validateResultParams.VehicleOwnerCellPhone, validateResultParams.VehicleOwnerUserName, newVoucher.DriverPhoneNumber, validateResultParams.DriverUserName, newVoucher.RequestedByUserName, param.RequestedByMobileNumber, newVoucher.VoucherInformationId, VoucherDate);

                    return ServiceResult.GetSuccessful("باربرگ ثبت شد ", new VoucherResultModel()
                    {
                        TrackId = newVoucher.VoucherInformationId.ToString(),
                        TrackingCode = newVoucher.VoucherInformationId.ToString(),
                    });
                }
                catch (Exception exp)
                {
                    // Exceptions from the inserts, the price lookup, the wallet call or the later
                    // saves are logged and turned into code 667. Rows saved before the exception
                    // remain in the database.
                    exp.ElmahLog();
                    return ServiceResult.GetUnSuccessful("باربرگ ثبت نشد", 667);
                }
                #endregion
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns the first failure it meets. On success,
        /// ReturnValue is a VoucherValidateResultModel holding the company, driver, vehicle,
        /// licensing and owner details that SaveAsync copies into the voucher. Some failures carry
        /// a numeric code and others only a message.
        /// </summary>
        public static ServiceResult validateRequest(VoucherModel voucher, int clientTypeId)
        {
            if (voucher == null)
            {
                return ServiceResult.GetUnSuccessful("اطلاعات ارسالی نامعتبر می باشد", 663);
            }

            // Model-level validation comes first, and any error stops the checks before the
            // database is touched.
            var errorMessageViewModelList = voucher.Validate();

            List<ErrorMessageViewModel> validateResultList = errorMessageViewModelList.ToList();
            string errorMessageStr = "";

            foreach (var message in errorMessageViewModelList)
            {

                // Each message is followed by "<br/>", so errors "A" and "B" become
                // "A<br/>B<br/>". They are returned as one failure with no numeric code.
                errorMessageStr += message.ErrorMessage + "<br/>";
            }

            if (validateResultList.Count > 0)
                return ServiceResult.GetUnSuccessful(errorMessageStr);

            #region ServiceImlplementation

            // A voucher needs at least one receiver. SaveAsync relies on this when it treats a
            // zero result from the receiver save as a failure.
            if (voucher.Receivers == null || ( voucher.Receivers != null && voucher.Receivers.Count == 0))
                return ServiceResult.GetUnSuccessful("متاسفانه باربرگ ثبت نشد ، شما هیچ مقصدی را تعیین نکرده اید لطفا پس از ورود اطلاعات مقصد بار مجددا اقدام کنید  ", 663);

            #region Check license and forbidden car categories validation

            // One context serves every lookup below. Reading DbInstance again would create a
            // separate context.
            ElrarelEntities db = DbInstance;
            var selectedLicensing = new Licensing();


            VoucherValidateResultModel validateResultParam = new VoucherValidateResultModel();

            // Picks the licensing row for the plate that has the highest LicensingId and a car
            // category. When Voucher_ValidateVehicleLicense is on, the row must also have Valid
            // status. Because CarCategoryId is filtered to non-null, the later .Value reads on it
            // cannot throw.
            if (SystemSettings.DbSettingItems.Voucher_ValidateVehicleLicense)
            {
                selectedLicensing = db.Licensing.AsNoTracking()
                .OrderByDescending(p => p.LicensingId)
                .FirstOrDefault(p => p.PlateNo == voucher.PlateNo
                    && p.LicenseStatusId == (int)LicenseStatusEnums.Valid
                    && p.CarCategoryId != null);
            }
            else
            {
                selectedLicensing = db.Licensing.AsNoTracking()
                .OrderByDescending(p => p.LicensingId)
                .FirstOrDefault(p => p.PlateNo == voucher.PlateNo
                    && p.CarCategoryId != null);

            }
            // No matching licensing row rejects the plate with code 655.
            if (selectedLicensing == null)
                return ServiceResult.GetUnSuccessful("پلاک مورد نظر در این سامانه ثبت نشده است یا پروانه فعالیت معتبر ندارد", 655);

            #region دسترسی ندادن به نوع خودروهای خاص در درگاه
            // Only USSD requests are limited by car category: the category must appear in
            // Voucher_UssdValidateAccessCarCategories. The other listed channels, and any client
            // type value not listed, pass without this check.
            switch (clientTypeId)
            {
                case (int)VoucherClientTypeEnums.Ussd:
                    if (!SystemSettings.DbSettingItems.Voucher_UssdValidateAccessCarCategories.Contains(selectedLicensing.CarCategoryId.Value))
                    {
                        return ServiceResult.GetUnSuccessful("امکان صدور باربرگ از این درگاه برای شما وجود ندارد");
                    }
                    break;
                case (int)VoucherClientTypeEnums.PcSoftware:
                case (int)VoucherClientTypeEnums.Sms:
                case (int)VoucherClientTypeEnums.Mobile:
                case (int)VoucherClientTypeEnums.WebSite:
                    break;
            }
            #endregion

            // A DeActiveVehicles row for the vehicle with a null ActiveDate blocks the voucher
            // with code 653. A row with ActiveDate set does not block it.
            var deactiveVehicle = db.DeActiveVehicles.FirstOrDefault(p => p.VehicleId == selectedLicensing.VehicleId && p.ActiveDate == null);
            if (deactiveVehicle != null)
            {
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر در سیستم غیر فعال میباشد و شما اجازه ثبت باربرگ نخواهید داشت", 653);
            }


            // The requester counts as a company when a company row has the requester's username.
            // Otherwise CompanyId falls back to SituationEnums.NaName.
            Elrarel.Web.DAL.Companies company = db.Companies.AsNoTracking().FirstOrDefault(p => p.UserName == voucher.RequestedByUserName);
            if (company != null)
            {
                // The company's licence status is checked only when Voucher_ValidateCompanyLicense
                // is on.
                if (SystemSettings.DbSettingItems.Voucher_ValidateCompanyLicense
                    && company.LicenseStatusId != (int)LicenseStatusEnums.Valid)
                {
                    return ServiceResult.GetUnSuccessful("پروانه بهره برداری شرکت متقاضی باربرگ نامعتبر است");
                }

                var companyVehicle = db.CompanyVehicles.AsNoTracking().FirstOrDefault(p => p.VehicleId == selectedLicensing.VehicleId && p.CompanyId == company.CompanyId && p.IsValid == true);
                // The company id and its national id are recorded only when this setting is on and
                // the vehicle has a valid link to this company. In every other case, including
                // when the setting is off, CompanyId becomes NaName.
                if (SystemSettings.DbSettingItems.Voucher_ValidateCompanyVehicleAssignment
                    && companyVehicle != null)
                {
                    validateResultParam.CompanyId = company.CompanyId;
                    validateResultParam.RequestByNationalCode = company.NationalId;
                }
                else
                {
                    validateResultParam.CompanyId = (int)SituationEnums.NaName;
                }
            }
            else
            {
                validateResultParam.CompanyId = (int)SituationEnums.NaName;
            }
            #region Validate driver
            var driver = new DriverLicensing();
            // The driver is found by national code, and Valid licence status is required only when
            // Voucher_ValidateDriverLicense is on. The first match is taken, and no match fails
            // with code 665.
            if (SystemSettings.DbSettingItems.Voucher_ValidateDriverLicense)
            {
                driver = db.DriverLicensing.AsNoTracking()
                    .FirstOrDefault(p => p.NationalCode == voucher.DriverNationalCode && p.LicenseStatusId == (int)LicenseStatusEnums.Valid);
            }
            else
            {
                driver = db.DriverLicensing.AsNoTracking()
                    .FirstOrDefault(p => p.NationalCode == voucher.DriverNationalCode);
            }
            if (driver == null)
            {
                return ServiceResult.GetUnSuccessful(" راننده مورد نظر در این سامانه ثبت نشده است یا پروانه اشتغال معتبر برای راننده وجود ندارد", 665);
            }

            validateResultParam.DriverMobileNumber = driver.MobileNumber;

            bool validateVehicleDriverAssignmentSetting = false;
            // The vehicle-driver assignment setting depends on the channel. USSD has its own
            // setting, the other listed channels share one, and any other client type value leaves
            // the check off.
            switch (clientTypeId)
            {
                case (int)VoucherClientTypeEnums.Ussd:
                    validateVehicleDriverAssignmentSetting = SystemSettings.DbSettingItems.Voucher_UssdValidateVehicleDriverAssignment;
                    break;
                case (int)VoucherClientTypeEnums.PcSoftware:
                case (int)VoucherClientTypeEnums.Sms:
                case (int)VoucherClientTypeEnums.Mobile:
                case (int)VoucherClientTypeEnums.WebSite:
                    validateVehicleDriverAssignmentSetting = SystemSettings.DbSettingItems.Voucher_ValidateVehicleDriverAssignment;
                    break;
                default:
                    break;
            }

            if (validateVehicleDriverAssignmentSetting)
            {
                // When the check is on, the driver needs a valid VehicleDrivers link to the
                // licensed vehicle, or the request fails with code 666.
                var vehicleDriver = db.VehicleDrivers.AsNoTracking()
                    .FirstOrDefault(p => p.VehicleId == selectedLicensing.VehicleId && p.DriverId == driver.DriverId && p.IsValid == true);
                if (vehicleDriver == null)
                {
                    return ServiceResult.GetUnSuccessful(" راننده مورد نظر اجازه فعالیت بر روی این خودرو را ندارد", 666);
                }
            }

            #endregion
            // Weighbridge checks run only for a positive tracking code. The record must exist,
            // must have been weighed no more than 30 minutes before now, must show no overload,
            // and must not already belong to a confirmed voucher. For example, a record weighed at
            // 10:00 is accepted up to 10:30 and rejected after that.
            if (voucher.WeighbridgeTrackingCode != null && voucher.WeighbridgeTrackingCode > 0)
            {
                Weighbridges weighbridge = db.Weighbridges.AsNoTracking().FirstOrDefault(p => p.WeighbridgeId == voucher.WeighbridgeTrackingCode);
                if (weighbridge == null)
                {
                    return ServiceResult.GetUnSuccessful("کد توزین نامعتبر است");
                }
                else if (weighbridge.WeighingDateTime.Value.AddMinutes(30) < DateTime.Now)
                {
                    return ServiceResult.GetUnSuccessful("اختلاف زمان باربرگ و توزین بیش از 30 دقیقه است");
                }
                else if (weighbridge.Overload > 0)
                {
                    return ServiceResult.GetUnSuccessful("صدور باربرگ برای خودروی دارای اضافه بار مجاز نیست");
                }
                else if (db.VoucherInformations.AsNoTracking().Any(p => p.WeighbridgeId == voucher.WeighbridgeTrackingCode && p.VoucherStateId == (int)VoucherStateEnums.Confirmed))
                {
                    return ServiceResult.GetUnSuccessful("کد توزین تکراری است");
                }
            }
            // These values come from the selected licensing row and driver. VehicleId and
            // CarUsageId are read with .Value, which throws if either is null on that row.
            validateResultParam.DriverId = driver.DriverId;
            validateResultParam.CarCategoryId = selectedLicensing.CarCategoryId.Value;
            validateResultParam.CarUsageId = selectedLicensing.CarUsageId.Value;
            validateResultParam.LicensingId = selectedLicensing.LicensingId;
            validateResultParam.DriverUserName = driver.RequestByUser;
            validateResultParam.VehicleId = selectedLicensing.VehicleId.Value;

            // The owner's phone and username come from the licensing row. SaveAsync passes them to
            // sendMessageAsync as the first SMS recipient.
            validateResultParam.VehicleOwnerCellPhone = selectedLicensing.MobileNumber;
            validateResultParam.VehicleOwnerUserName = selectedLicensing.RequestByUser;

            #endregion

            return ServiceResult.GetSuccessful("", validateResultParam);
            #endregion
        }

        /// <summary>
        /// Sends one text to the vehicle owner and, when the numbers differ, the same text to the
        /// driver. Each message is tagged with the voucher id, the plate and the Vouchers
        /// subsystem. voucherCount is the number shown in the text.
        /// </summary>
        private static async Task<bool> sendMessageAsync(int voucherCount, int plateNo, string ownerCellPhone, string ownerUserName, string driverCellPhone, string driverUserName, string requestByUserName, string requestByCellPhone, long voucherId, DateTime voucherDate)
        {

            try
            {
                string msg = "";
                // The text combines voucherCount, the readable plate and the Shamsi short date of
                // voucherDate.
                msg = "تعداد " + ( voucherCount ).ToString() + " باربرگ برای پلاک " + plateNo.Plate2HumanRead() + "در" + "تاریخ " + voucherDate.ToShamsiShortDateString() + "با موفقیت صادر شده است";

                var sendMessageResult = await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                {
                    MessageBody = msg,
                    MobileNumber = ownerCellPhone.ToLong(),
                    SystemMessageId = (int)Elrarel.Web.Share.ShareEnums.SystemMessages.Send_VoucherResult_503,
                    ToUserName = ownerUserName,
                    FnKeyId = voucherId,
                    PlateNo = plateNo,
                    NationalCode = null,
                    ExtraInfo = null,
                    WithHeader = true,
                    WithRef = true,
                    SubSystemId = (int)Elrarel.Web.Share.ShareEnums.SubSystems.Vouchers
                });
                // The driver is texted only when the Right(10) values of the two numbers differ,
                // so an owner whose number matches the driver's this way receives one message.
                if(driverCellPhone.Right(10) != ownerCellPhone.Right(10))
                {
                    var sendMessageToDriverResult = await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                    {
                        MessageBody = msg,
                        MobileNumber = driverCellPhone.ToLong(),
                        SystemMessageId = (int)Elrarel.Web.Share.ShareEnums.SystemMessages.Send_VoucherResult_503,
                        ToUserName = driverUserName,
                        FnKeyId = voucherId,
                        PlateNo = plateNo,
                        NationalCode = null,
                        ExtraInfo = null,
                        WithHeader = true,
                        WithRef = true,
                        SubSystemId = (int)Elrarel.Web.Share.ShareEnums.SubSystems.Vouchers
                    });
                }

                return true;
            }
            catch (Exception exp)
            {
                // Exceptions from building the text or from either send are logged and swallowed,
                // and the caller still receives true.
                exp.ElmahLog();
                return true;
            }
        }

        /// <summary>
        /// Returns a materialized list of the voucher's receiver rows, which is empty when the
        /// voucher has none.
        /// </summary>
        public static async Task<object> VoucherReceiversByInformationIdAsync(int voucherInformationId)
        {
            var db = DbInstance;
            return db.VoucherRecivers.Where(x => x.VoucherInformationId == voucherInformationId).ToList();
        }

        /// <summary>
        /// Builds, but does not run, a query over vwVoucherInformationsSimpleGrids filtered by
        /// date, company and plate, then projects columns according to the current user's security
        /// group. companyId 0 and a blank plateNo skip their filters.
        /// </summary>
        public static async Task<IQueryable> VouchersListAsync(string plateNo, int companyId, DateTime? voucherDateFrom, DateTime? voucherDateTo)
        {
            var db = DbInstance;

            var selectedVoucher = db.vwVoucherInformationsSimpleGrids.AsNoTracking().AsQueryable();

            // A null start date becomes now. From here on the first branch applies whenever
            // voucherDateTo is null, and the second whenever it is set.
            if (!voucherDateFrom.HasValue)
            {
                voucherDateFrom = DateTime.Now;
            }

            if (voucherDateFrom != null && voucherDateTo == null)
            {
                // With only a start date, rows are matched on the Shamsi year, month and day
                // fields stored at save time, not on VoucherDate, so the result covers one Shamsi
                // day.
                int regYear = voucherDateFrom.Value.ToShamsiYear();
                int regMonth = voucherDateFrom.Value.ToShamsiMonth();
                int regDay = voucherDateFrom.Value.ToShamsiDay();

                selectedVoucher = selectedVoucher.Where(p => p.RegYear == regYear && p.RegMonth == regMonth && p.RegDay == regDay);
            }
            else if (voucherDateFrom != null && voucherDateTo != null)
            {
                // With both dates, VoucherDate is compared against the bounds returned by
                // ToStartTimeOfDate and ToEndTimeOfDate.
                DateTime? startDate = voucherDateFrom.ToStartTimeOfDate();
                DateTime? endDate = voucherDateTo.ToEndTimeOfDate();

                selectedVoucher = selectedVoucher.Where(p => p.VoucherDate >= startDate && p.VoucherDate <= endDate);
            }

            if (companyId != 0)
            {
                selectedVoucher = selectedVoucher.Where(p => p.CompanyId == companyId);
            }

            if (!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // plateNo is converted with ToInt32 and compared with the stored integer plate.
                int intPlateNo = plateNo.ToInt32();

                selectedVoucher = selectedVoucher.Where(p => p.PlateNo == intPlateNo);
            }

            // Each group sees a different column set. IsByCompany gives one label for CompanyId 0
            // or 1 and the other label for any other id. Weighbridge shows a fixed label for null
            // or 0 and otherwise the id as text, converted in SQL by SqlFunctions.StringConvert.
            switch (Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case (int)RoleGroups.MasterAdmin:
                case (int)RoleGroups.SecondAdmin:
                case (int)RoleGroups.BasicInformationViewer:
                case (int)RoleGroups.VouchersAdmin:
                case (int)RoleGroups.Courier:
                    return selectedVoucher
                            
                            .Select(p => new
                            {
                                p.VoucherInformationId,
                                MISPlate = p.MISPlate,
                                IsByCompany = ( p.CompanyId != 0 && p.CompanyId != 1 ) ? "حقوقی" : "انفرادی(حقیقی)",
                                ClientTypeTitle = p.ClientTypeTitle,
                                RequestedByUserName = p.RequestedByUserName,
                                DriverNationalCode = p.DriverNationalCode,
                                LatLong = p.HasSrcDst.Value == true ? "دارد" : "ندارد",
                                Weighbridge = ( (p.WeighbridgeId == null) || p.WeighbridgeId == 0 ) ? "ندارد" : SqlFunctions.StringConvert((double?)p.WeighbridgeId),
                                SipaadFullSentDate = p.SipaadFullSentDate,
                                SipaadFullTrackCode = p.SipaadFullTrackCode,
                                SipaadFullErrDesc = p.SipaadFullErrDesc,
                                PlateNo = p.PlateNo,
                                VoucherStateTitle = p.VoucherStateTitle,
                                VoucherDate = p.VoucherDate,
                                IsPaid = p.IsPaid,
                                CarCategoryTitle = p.CarCategoryTitle,
                                VehicleFriendlyUsageName = p.VehicleFriendlyUsageName,
                                CarUsageTitle = p.CarUsageTitle,
                                HasAvlTrace = "ندارد",
                                RequestedBy_OfficeUsername = p.RequestedBy_OfficeUsername
                            }).SetFullDate(p => p.VoucherDate).AsQueryable();
                // TaxiTracking loses the voucher id, the requester username, the plate number, the
                // payment flag and the usage columns. It keeps the tracking fields, the driver
                // national code and the office username.
                case (int)RoleGroups.TaxiTracking:
                    return selectedVoucher
                            

                            .Select(p => new
                            {
                                MISPlate = p.MISPlate,
                                IsByCompany = ( p.CompanyId != 0 && p.CompanyId != 1 ) ? "حقوقی" : "انفرادی(حقیقی)",
                                ClientTypeTitle = p.ClientTypeTitle,
                                LatLong = p.HasSrcDst.Value == true ? "دارد" : "ندارد",
                                Weighbridge = ( (p.WeighbridgeId == null) || p.WeighbridgeId == 0 ) ? "ندارد" : SqlFunctions.StringConvert((double?)p.WeighbridgeId),
                                SipaadFullSentDate = p.SipaadFullSentDate,
                                SipaadFullTrackCode = p.SipaadFullTrackCode,
                                SipaadFullErrDesc = p.SipaadFullErrDesc,
                                VoucherStateTitle = p.VoucherStateTitle,
                                VoucherDate = p.VoucherDate,
                                CarCategoryTitle = p.CarCategoryTitle,
                                DriverNationalCode = p.DriverNationalCode,
                                RequestedBy_OfficeUsername = p.RequestedBy_OfficeUsername
                            }).SetFullDate(p => p.VoucherDate).AsQueryable();
                // Police gets the smallest column set: the plate text, the company and client
                // labels, the weighbridge, the state, the date and the driver national code.
                case (int)RoleGroups.Police:
                    return selectedVoucher
                            

                            .Select(p => new
                            {
                                MISPlate = p.MISPlate,
                                IsByCompany = ( p.CompanyId != 0 && p.CompanyId != 1 ) ? "حقوقی" : "انفرادی(حقیقی)",
                                ClientTypeTitle = p.ClientTypeTitle,
                                Weighbridge = ( (p.WeighbridgeId == null) || p.WeighbridgeId == 0 ) ? "ندارد" : SqlFunctions.StringConvert((double?)p.WeighbridgeId),
                                VoucherStateTitle = p.VoucherStateTitle,
                                VoucherDate = p.VoucherDate,
                                DriverNationalCode = p.DriverNationalCode
                            }).SetFullDate(p => p.VoucherDate).AsQueryable();
                // Company users see only rows with state id 1 where their username is the
                // requester, the company or the vehicle user. They do not get the driver national
                // code.
                case (int)RoleGroups.Company:
                case (int)RoleGroups.PreRegistrationCompany:
                    return selectedVoucher.Where(p => p.VoucherStateId == 1 &&
                                                ( p.RequestedByUserName == Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName ||
                                                p.CompanyUserName == Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName ||
                                                p.VehicleUserName == Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName
                                                ))
                                            

                                        .Select(p => new
                                        {
                                            MISPlate = p.MISPlate,
                                            IsByCompany = ( p.CompanyId != 0 && p.CompanyId != 1 ) ? "حقوقی" : "انفرادی(حقیقی)",
                                            ClientTypeTitle = p.ClientTypeTitle,
                                            LatLong = p.HasSrcDst.Value == true ? "دارد" : "ندارد",
                                            Weighbridge = ( (p.WeighbridgeId == null) || p.WeighbridgeId == 0 ) ? "ندارد" : SqlFunctions.StringConvert((double?)p.WeighbridgeId),
                                            SipaadFullSentDate = p.SipaadFullSentDate,
                                            SipaadFullTrackCode = p.SipaadFullTrackCode,
                                            SipaadFullErrDesc = p.SipaadFullErrDesc,
                                            VoucherStateTitle = p.VoucherStateTitle,
                                            VoucherDate = p.VoucherDate,
                                            RequestedByUserName = p.RequestedByUserName,
                                            CarCategoryTitle = p.CarCategoryTitle
                                        }).SetFullDate(p => p.VoucherDate).AsQueryable();
                // Groups not listed receive the filtered query with no projection.
                default:
                    return selectedVoucher;
            }

        }

        /// <summary>
        /// Returns an anonymous object with the voucher's fields, or null when no voucher has that
        /// id. The plate text is split into 2, 2, 3 and 2 characters, so 123456789 gives "12",
        /// "34", "567" and "89".
        /// </summary>
        public static async Task<object> GetByInformationId(int voucherInformationId)
        {
            var db = DbInstance;
            return db.VoucherInformations.AsNoTracking()
                .Where(p => p.VoucherInformationId == voucherInformationId)
                .Select(p => new
                {
                    p.VoucherInformationId,
                    OnePlateNo = p.PlateNo.ToString().Substring(0, 2),
                    TwoPlateNo = p.PlateNo.ToString().Substring(2, 2),
                    ThreePlateNo = p.PlateNo.ToString().Substring(4, 3),
                    IranPlateNo = p.PlateNo.ToString().Substring(7, 2),
                    p.ClientTypeId,
                    p.DriverID,
                    p.DriverPhoneNumber,
                    p.EndTimeID,
                    p.StartTimeID,
                    p.GoodsPackageCount,
                    p.GoodsPackingID,
                    p.GoodsTypeID,
                    p.GoodsWeightID,
                    p.PlateNo,
                    p.RequestedByUserName,
                    p.SenderPhone,
                    p.SenderAddress,
                    p.SenderMobile,
                    p.SenderNationalCode,
                    p.SenderName,
                    p.SenderPostalCode,
                    p.SenderRegionID,
                    p.SenderStreetID,
                    p.SenderTypeID,
                    p.VehicleId,
                    p.VoucherDate
                }).FirstOrDefault();
        }

        /// <summary>
        /// Runs spReport_CountAndPercentageOfVouchersInDate with the range and the optional plate,
        /// and returns its rows as a list.
        /// </summary>
        public static async Task<object> VoucherCountAndPercentageByDateAndPlateTypeAsync(DateTime fromDate, DateTime toDate, string plate = null)
        {
            var db = DbInstance;
            var q = db.spReport_CountAndPercentageOfVouchersInDate(fromDate, toDate, plate).ToList();

            return q;
        }

        /// <summary>
        /// Takes up to five distinct plate numbers from the vouchers this user requested, wrapped
        /// in a successful result. A user with no vouchers gets an empty list.
        /// </summary>
        public static async Task<ServiceResult> RecentPlatesRequest(string userName)
        {
            var db = DbInstance;

            var record = db.VoucherInformations.AsNoTracking().Where(p => p.RequestedByUserName == userName)
                  .OrderByDescending(p => p.VoucherInformationId)
                  .Select(p => new
                        {
                            p.PlateNo,
                        }).Distinct().Take(5).ToList();

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, record);
        }

        /// <summary>
        /// Counts confirmed vouchers for the plate whose VoucherDate falls on today, comparing only
        /// the date part. Any exception becomes a failure carrying the exception's message.
        /// </summary>
        public static async Task<ServiceResult> CountVoucherToday(long plate)
        {
            try
            {
                ElrarelEntities db = DbInstance;
                var today = DateTime.Now.Date;
                var cnt = db.VoucherInformations.Count(p => DbFunctions.TruncateTime(p.VoucherDate) == today && p.PlateNo == plate && p.VoucherStateId == (int)VoucherStateEnums.Confirmed);

                return ServiceResult.GetSuccessful("عملیات با موفقیت همراه بود", cnt);
            }
            catch (Exception exp)
            {
                return ServiceResult.GetUnSuccessful(exp.Message);
            }

        }

        /// <summary>
        /// Loads every Vehicles row with this plate into memory before projecting. The result is
        /// successful even when the list is empty.
        /// </summary>
        public static async Task<ServiceResult> PlateIfExist(string plateNo)
        {
            ElrarelEntities db = DbInstance;
            int intPlate = plateNo.ToInt32();
            var lst = db.Vehicles.Where(p => p.PlateNo == intPlate).ToList()
                .Select(p => new
                {
                    p.PlateNo,
                    p.VIN,
                    p.IsDeleted
                });
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, lst);
        }

        /// <summary>
        /// Looks up a voucher by id in vwVoucherInformations. An unknown id still returns success,
        /// but with no value, so only ReturnValue tells found from not found.
        /// </summary>
        public static async Task<ServiceResult> InquiryByTrackingCode(int trackingCode)
        {
            ElrarelEntities db = DbInstance;
            var vw = db.vwVoucherInformations.FirstOrDefault(p => p.VoucherInformationId == trackingCode);

            if(vw == null)
            {
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
            }

            // Receivers are loaded, reduced in memory to coordinates, name, mobile and address,
            // and attached to the summary object.
            var vr = db.VoucherRecivers.Where(p => p.VoucherInformationId == trackingCode).ToList().Select(p => new { p.ReceiverLat, p.ReceiverLong, p.ReceiverName, p.ReceiverMobile, p.ReceiverAddress }).ToList();
            var vwModel = new { vw.PlateNo, vw.VoucherDate, vw.VoucherInformationId, vw.SenderLat, vw.SenderLong, vw.SenderAddress, vw.SenderName, vw.SenderMobile, vw.DriverFullName, vw.GoodsWeightID, vw.GoodsPackingID, vw.GoodsPackageCount, Receivers = vr };
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, vwModel);
        }

        /// <summary>
        /// Returns one page of the requester's vouchers, highest id first. A null fromDate or
        /// toDate falls back to a 99-year window ending today. A take above 30 fails with code 752,
        /// and skip 30 with take 30 returns rows 31 to 60.
        /// </summary>
        public static async Task<ServiceResult> Inquiry(DateTime? fromDate = null, DateTime? toDate = null, int skip = 0, int take = 30, string plateNo = null, string requestByUserName = null)
        {
            ElrarelEntities db = DbInstance;
            if(fromDate == null)
                fromDate = DateTime.Today.AddYears(-99);

            if(toDate == null)
                toDate = DateTime.Today;

            if(take > 30)
                return ServiceResult.GetUnSuccessful("حداثر تعداد رکورد به ازای هر درخواست 30 عدد می باشد", 752);

            // Only the date part is compared, so toDate includes the whole of that day.
            var selectedVouchers = db.vwVoucherInformationsSimple.Where(p => DbFunctions.TruncateTime(p.VoucherDate) >= fromDate && DbFunctions.TruncateTime(p.VoucherDate) <= toDate).AsQueryable();

            if(!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // Convert.ToInt32 throws on non-numeric or out-of-range text, and nothing in this
                // method catches it.
                long plate = Convert.ToInt32(plateNo);
                selectedVouchers = selectedVouchers.Where(p => p.PlateNo == plate).AsQueryable();
            }

            // requestByUserName is required; without it the call fails even when other filters are
            // given, so a result never mixes requesters.
            if(requestByUserName.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده مشخص نشده است");
            }

            selectedVouchers = selectedVouchers.Where(p => p.RequestedByUserName == requestByUserName).AsQueryable();

            selectedVouchers = selectedVouchers.OrderByDescending(p => p.VoucherInformationId).Skip(skip).Take(take).AsQueryable();

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selectedVouchers.ToList());
        }

        /// <summary>
        /// Applies the same date, plate and requester rules as Inquiry, but to VoucherInformations
        /// and without paging. It returns the total count inside a ServiceResult, and take has no
        /// limit here.
        /// </summary>
        public static async Task<object> InquiryCount(DateTime? fromDate = null, DateTime? toDate = null, string plateNo = null, string requestByUserName = null)
        {
            ElrarelEntities db = DbInstance;
            if(fromDate == null)
                fromDate = DateTime.Today.AddYears(-99);

            if(toDate == null)
                toDate = DateTime.Today;

            var selectedVouchers = db.VoucherInformations.Where(p => DbFunctions.TruncateTime(p.VoucherDate) >= fromDate && DbFunctions.TruncateTime(p.VoucherDate) <= toDate).AsQueryable();

            if(!plateNo.IsNullOrEmptyOrWhiteSpace())
            {
                long plate = Convert.ToInt32(plateNo);
                selectedVouchers = selectedVouchers.Where(p => p.PlateNo == plate).AsQueryable();
            }

            if(requestByUserName.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده مشخص نشده است");
            }

            selectedVouchers = selectedVouchers.Where(p => p.RequestedByUserName == requestByUserName).AsQueryable();

            selectedVouchers = selectedVouchers.OrderByDescending(p => p.VoucherInformationId).AsQueryable();

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selectedVouchers.Count());
        }
    }
}
