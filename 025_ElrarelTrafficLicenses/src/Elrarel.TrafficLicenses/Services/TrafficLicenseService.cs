/*
 * Handles vehicle traffic-license requests from pricing to issue. A request's date range is
 * checked, a licensing record is picked for the vehicle, and the price is computed by the payment
 * product service. The request is then stored and moved along a workflow whose next state comes
 * from StatesService.NextState for sub-system 4. Each status change is written through
 * TrafficLicenseSetEvent, which stores a WorkFlowEvents row and copies the new status onto the
 * license in its own fresh context. Payment draws on the requester's wallet, one transaction per
 * grouped product line, and the printing, detail, list and event methods read the stored rows
 * back. Scheduled job methods at the end reject, pay or issue pending requests in bulk under the
 * user name "Service".
 */
using Elrarel.Models.Payment;
using Elrarel.Models.SMS;
using Elrarel.Models.Workflow;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Share.Extensions.Models;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.Security;
using Elrarel.WorkFlow.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Security = Elrarel.Web.Share.Security;

namespace Elrarel.TrafficLicenses.Services
{
    public class TrafficLicenseService
    {
        #region helper Methods

        /// <summary>
        /// A new ElrarelEntities is built on every read of this property. Each method stores it in
        /// one local so that all its queries and its SaveChanges share one change tracker. Entities
        /// loaded through one call's context are not tracked by a context obtained in another call.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
        #endregion

        #region Periods

        /// <summary>
        /// Projects each period to an id and a display title. The amount, in parentheses with a
        /// currency word, is appended only when Amount is non-null and non-zero; a zero or missing
        /// amount leaves the bare title.
        /// </summary>
        public static async Task<Object> TrafficLicensePeriodsAsync()
        {
            ElrarelEntities db = DbInstance;
            return db.TrafficLicensePeriods.Select(p => new
            {
                p.TrafficLicensePeriodId,
                Title = p.Title + (p.Amount != null && p.Amount != 0 ? "( " + p.Amount.Value.ToString() + " ریال )" : "")
            }).ToList();
        }

        #endregion

        #region Print



        /// <summary>
        /// Guid.Parse throws a FormatException when the text is not a GUID, so callers must pass a
        /// well-formed value. Printing is allowed only once the license view row has status 2, the
        /// published status.
        /// </summary>
        public static async Task<ServiceResult> PrintTrafficLicenseAsync(string guid)
        {
            ElrarelEntities db = DbInstance;
            Guid cguid = Guid.Parse(guid);

            vwTrafficLicense selectedLicense = db.vwTrafficLicense.FirstOrDefault(p => p.TrafficLicenseGUID == cguid);

            if (selectedLicense == null) return ServiceResult.GetUnSuccessful("درخواست مجوز تردد یافت نشد");
            if (selectedLicense.LicenseStatusId != 2 /*LicenseStatus_Published*/)
                return ServiceResult.GetUnSuccessful("درخواست مجوز مورد نظر  صادر نشده است");


            // Sorting by LicensingId descending before FirstOrDefault yields the newest licensing
            // view row for the vehicle, which supplies the owner and vehicle fields below.
            vwLicensing selectedVehicle = db.vwLicensing.OrderByDescending(p => p.LicensingId).FirstOrDefault(p => p.VehicleId == selectedLicense.VehicleId);

            var result = new
            {
                misPlate = selectedLicense.MISPlate,
                vin = selectedVehicle.Vin,
                capacity = selectedVehicle.Capacity,
                system = selectedVehicle.System,
                carUsageTitle = selectedVehicle.CarUsageTitle,
                OwnerNationalId = selectedVehicle.OwnerNationalCode,
                OwnerName = selectedVehicle.OwnerName,
                styleTip = selectedVehicle.StyleTip,
                STNumber = selectedLicense.MISPlate.Substring(selectedLicense.MISPlate.IndexOf('-')).Replace("-", ""),
                Plt = selectedLicense.PlateNo.ToString().Substring(7, 2),
                fuelTypeTitle = selectedVehicle.FuelTypeTitle,
                model = selectedVehicle.Model,
                UTCMSTrackingCode = selectedVehicle.UTCMSTrackingCode,
                licenseNumber = selectedLicense.LicenseNumber,
                licenseDate = selectedLicense.LicenseDate,
                productTitle = selectedLicense.ProductTitle,
                licenseValidDateFrom = selectedLicense.LicenseValidDateFrom,
                licenseValidDateTo = selectedLicense.LicenseValidDateTo,
                carCategoryTitle = selectedVehicle.CarCategoryTitle,
                description = selectedLicense.Description,
                Customize = SystemSettings.Customize.ToString()
            };

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);

        }
        #endregion

        #region Register
        /// <summary>
        /// Returns the active product types whose SubSystemId is 4, the same sub-system id stamped
        /// on every workflow event in this class. These ids are what the request methods later
        /// accept as LicenseKindId.
        /// </summary>
        public static async Task<Object> TrafficLicenseKindsAsync(bool withAll)
        {
            ElrarelEntities db = DbInstance;
            DateTime today = System.DateTime.Now;
            return db.ProductTypes.Where(p => p.IsActive == true && p.SubSystemId == 4).ToList();
        }

        /// <summary>
        /// Validates and prices a request without saving anything. The checks run in this order:
        /// dates, year, vehicle, licensing record, car category, cargo type, product type, maximum
        /// span, then price. The first failure returns its message, so later lookups never run on
        /// bad input.
        /// </summary>
        public static async Task<ServiceResult> TrafficLicenseCalcRequestAsync(TrafficLicenseRequestModel param)
        {
            ElrarelEntities db = DbInstance;
            DateTime acceptedTargetDate = param.LicenseDateTo;
            bool isTargetDateChanged = false;

            // The start date is compared by date only, so a start later today passes. The end date
            // is compared to the full start value, time included.
            if (param.LicenseDateFrom.Date < System.DateTime.Now.Date)
            {
                return ServiceResult.GetUnSuccessful("تاریخ درخواست نمی تواند قبل از تاریخ امروز باشد");
            }
            else if (param.LicenseDateTo < param.LicenseDateFrom)
            {
                return ServiceResult.GetUnSuccessful("تاریخ شروع و پایان را به درستی انتخاب نمایید ");
            }

            // Both ends must fall in the current Shamsi year. In Shamsi year 1402, a range from
            // 1402 into 1403 is rejected, and so is any range lying wholly in another year.
            if (param.LicenseDateTo.ToShamsiYear() != DateTime.Now.ToShamsiYear() || !(param.LicenseDateTo.ToShamsiYear() == param.LicenseDateFrom.ToShamsiYear()))
            {
                return ServiceResult.GetUnSuccessful("امکان ثبت درخواست برای سال بعد وجود ندارد");

            }


            if (param.VehicleGUID.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("خطا - کد خودرو یافت نشد ");
            }

            // VehicleGuidToId signals an unknown or unreadable GUID with -1, which is checked
            // next.
            int vehicleId = Web.Controllers.CControllers.CCar.VehicleGuidToId(param.VehicleGUID);

            if (vehicleId == -1)
            {
                return ServiceResult.GetUnSuccessful("خطا در بازیابی اطلاعات خودرو");
            }

            // Rows are ordered newest first, so FirstOrDefault below returns the newest published
            // record and index 0 returns the newest record of any status.
            var selectedLicLst = db.Licensing.AsNoTracking().OrderByDescending(p => p.LicensingId).Where(p => p.VehicleId == vehicleId).ToList();

            if (selectedLicLst.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("خطا در بازیابی اطلاعات خودرو");
            }
            Licensing selectedLic = new Licensing();
            // When the setting forbids vehicles without licensing, only a published record (status
            // 2) counts. Otherwise the newest record is used whatever its status.
            if (!SystemSettings.DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
            {
                selectedLic = selectedLicLst.FirstOrDefault(p => p.LicenseStatusId == 2 /*LicenseStatus_Published*/); ;
                if (selectedLic == null) return ServiceResult.GetUnSuccessful("پروانه فعالیت معتبر ، مرتبط با این خودرو یافت نشد");
            }
            else
            {
                selectedLic = selectedLicLst[0];
            }


            // A car category is required because the price lookup below dereferences
            // CarCategoryId.Value.
            if (!selectedLic.CarCategoryId.HasValue)
            {
                return ServiceResult.GetUnSuccessful("دسته ناوگان نامشخص می باشد");
            }
            // For security groups 2 and 1 the owner name comes from the licensing record's
            // RequestByUser; any other group uses the signed-in user's name. CurrentUserInfo must
            // be non-null here.
            string licOwnerUserName = (Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 2 /*securityGroup_Driver*/ || Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 1 /*OfficeDriver*/
                ? selectedLic.RequestByUser : Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);

            VoucherGoods selectedCargoType = db.VoucherGoods.AsNoTracking().FirstOrDefault(p => p.VoucherGoodId == param.CargoTypeId);

            if (selectedCargoType == null)
            {
                return ServiceResult.GetUnSuccessful("فعالیت اصلی به درستی انتخاب نشده است");
            }
            ProductTypes selectedProductType = db.ProductTypes.FirstOrDefault(p => p.ProductTypeId == param.LicenseKindId && p.IsActive == true);

            if (selectedProductType == null)
            {
                return ServiceResult.GetUnSuccessful("نوع مجوز انتخاب شده معتبر نیست");
            }

            CarCategories selectedCarCategory = db.CarCategories.AsNoTracking().FirstOrDefault(p => p.CarCategoryId == selectedLic.CarCategoryId);

            // The result echoes the chosen titles and the requested dates; the plate is rendered
            // in readable form through Plate2HumanRead.
            var finalResult = new TrafficLicenseCalcResultModel()
            {
                CargoTypeTitle = selectedCargoType.Title,
                TrafficLicenseTypeTitle = selectedProductType.Title,
                MisPlate = (selectedLic.PlateNo.Value).Plate2HumanRead(),
                CarCategoryTitle = selectedCarCategory.Title,
                LicenseDateFrom = param.LicenseDateFrom,
                LicenseDateTo = acceptedTargetDate,
                IsTargetDateChanged = isTargetDateChanged,
                TargetDateChangedDesc = "اعتبار پروانه فعالیت"

            };
            // The span from start to end, with both ends included, is broken into a Shamsi
            // PeriodModel according to the TrafficLicense_IncludedPeriods setting. This period is
            // what the pricing service charges for.
            PeriodModel periodDetails = param.LicenseDateFrom.ShamsiPeriodIncludeStartEnd(acceptedTargetDate, SystemSettings.DbSettingItems.TrafficLicense_IncludedPeriods);
            // The latest allowed end date is the current time plus the configured maximum period,
            // added in Shamsi terms.
            PeriodModel validPeriod = SystemSettings.DbSettingItems.TrafficLicense_AllowMaxDaysForValidRequests.ToPeriodModel();
            DateTime maxValidPeriod = DateTime.Now.AddShamsiPeriodModel(validPeriod);
            if (acceptedTargetDate > maxValidPeriod)
            {
                return ServiceResult.GetUnSuccessful("حداکثر بازه مجاز " + validPeriod.ToStringPeriod() + " می باشد ");

            }
            // This is a second upper bound on the computed length: exactly three months passes,
            // but three months plus any week or day is refused with the same message.
            if (periodDetails.Months == 3 && (periodDetails.Days > 0 || periodDetails.Weeks > 0))
            {
                return ServiceResult.GetUnSuccessful("حداکثر بازه مجاز " + validPeriod.ToStringPeriod() + " می باشد ");
            }


            // Pricing takes the car category, a copy of the period and the product type id. A
            // failed pricing result is returned to the caller unchanged.
            ServiceResult result = Payment.Services.ProductService.TrafficLicensePrice(selectedLic.CarCategoryId.Value, periodDetails.MapAndClone<PeriodModel>(), param.LicenseKindId);

            if (!result.IsSuccessful)
            {
                return result;
            }
            // The pricing service's ReturnValue must be a TrafficLicenseCalcResultModel; only its
            // description and price are copied into the result.
            var calcResult = (TrafficLicenseCalcResultModel)result.ReturnValue;
            finalResult.CalcDescription = calcResult.CalcDescription;
            finalResult.Price = calcResult.Price;
            // Under the melraZo customization, a licensing record with LicenseTypeId 1 is quoted
            // at zero.
            if (SystemSettings.Customize == CustomizeEnums.melraZo && selectedLic.LicenseTypeId == 1)
                finalResult.Price = 0;

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, finalResult);


        }
        #endregion

        #region Details
        /// <summary>
        /// Builds the detail view of one request. The price comes from the JSON stored in
        /// CalcResultObject at save time. The vehicle license status comes either from the external
        /// inquiry or from the local Vehicles row, depending on
        /// TrafficLicense_IsCheckUtcmsLicenseExpiry.
        /// </summary>
        public static async Task<ServiceResult> TrafficLicenseDetailsAsync(int trafficLicenseId)
        {
            ElrarelEntities db = DbInstance;

            vwTrafficLicense selectedLic = db.vwTrafficLicense.AsNoTracking().FirstOrDefault(p => p.TrafficLicenseId == trafficLicenseId);

            if (selectedLic == null) return ServiceResult.GetUnSuccessful("درخواست موردنظر یافت نشد");

            // CalcResultObject holds the pricing model serialized by
            // TrafficLicenseSaveRequestAsync, and that model is deserialized back here.
            var lic = JsonConvert.DeserializeObject<TrafficLicenseCalcResultModel>(selectedLic.CalcResultObject);

            string VehicleLicenseStatusTitle = "";
            string RegistrationType = "";
            string LicenseIssuerCity = "";
            if (SystemSettings.DbSettingItems.TrafficLicense_IsCheckUtcmsLicenseExpiry)
            {
                // The inquiry is keyed by the plate digits and the VIN. A RequestType of 0 sets
                // only RegistrationType and leaves the status title and issuing city empty.
                LicenseInquiryResult othResult = await OthServices.GetLicenseStatusByPlateVinNoAsync(selectedLic.PlateNo.Value.ToString(), selectedLic.VIN);
                RegistrationType = othResult.RequestType.ToString();
                if (othResult.RequestType != 0)
                {
                    VehicleLicenseStatusTitle = LmsServices.RetUtmsLicenseStatus(othResult.LicenseStatus);
                    LicenseIssuerCity = LmsServices.RetUtmsCodeMapperProvinceCity(othResult.LicenseCodeMapper);

                }
            }
            else
            {

                // This branch reads the local vehicle row instead and marks the issuing city as
                // not checked.
                var selectedVehicle = db.Vehicles.AsNoTracking().FirstOrDefault(p => p.VehicleId == selectedLic.VehicleId);

                VehicleLicenseStatusTitle = LicenseExtensions.LicenseStatusToTitle(selectedVehicle.LicenseStatusId, 4);
                LicenseIssuerCity = "بررسی نشده";
            }

            if (SystemSettings.DbSettingItems.TrafficLicense_IsCheckSymfa)
            {
                if (SystemSettings.Customize == CustomizeEnums.QuaraRo)
                {
                    // Symfa state is refreshed only under the QuaraRo customization, and only when
                    // the last inquiry date is missing or older than one month. An inquiry made 40
                    // days ago triggers a refresh; one made 10 days ago does not. The Symfa fields
                    // returned below are those read before the refresh.
                    if (!selectedLic.SymfaInqueryDate.HasValue || selectedLic.SymfaInqueryDate.Value < System.DateTime.Now.AddMonths(-1))
                    {
                        var selectedVehicle = db.Vehicles.AsNoTracking().FirstOrDefault(p => p.VehicleId == selectedLic.VehicleId);
                        if (selectedVehicle == null) return ServiceResult.GetUnSuccessful("خودروی مورد نظر یافت نشد - استعلام سیمفا");

                        await Web.Controllers.CControllers.CCar.UpdateSymfaStateAsync(selectedVehicle.VehicleId);

                    }
                }
            }

            // The reply merges view columns with the stored price and the status and city computed
            // above.
            var result = new
            {
                misPlate = selectedLic.MISPlate,
                vin = selectedLic.VIN,
                system = selectedLic.System,
                styleTip = selectedLic.StyleTip,
                model = selectedLic.Model,
                carCategoryTitle = selectedLic.CarCategoryTitle,
                capacity = selectedLic.Capacity,
                calcDesciption = selectedLic.CalcDescription,
                ownerUserName = selectedLic.OwnerUserName,
                ownerName = selectedLic.OwnerName,
                finalRequestByUserName = selectedLic.FinalRequestByUserName,
                finalRequestByFullName = selectedLic.FinalRequestByFullName,
                productTitle = selectedLic.ProductTitle,
                cargoTitle = selectedLic.CargoTitle,
                licenseValidDateFrom = selectedLic.LicenseValidDateFrom,
                licenseValidDateTo = selectedLic.LicenseValidDateTo,
                vehicleId = selectedLic.VehicleId,
                trafficLicenseId = selectedLic.TrafficLicenseId,
                price = lic.Price,
                vehicleLicenseStatusTitle = VehicleLicenseStatusTitle,
                vehicleTypeTitle = selectedLic.VehicleTypeTitle,
                licnseIssuerCity = LicenseIssuerCity,
                symfaIssueDate = selectedLic.SymfaIssueDate,
                symfaStatusTitle = selectedLic.SymfaStatusTitle,
                symfaInqueryDate = selectedLic.SymfaInqueryDate,
                mobileNumber = selectedLic.MobileNumber
            };

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);

        }

        #endregion

        #region SaveRequest
        /// <summary>
        /// برای ثبت مقدار جدید در تابع ایجاد اقدام کرده ایم و سپس وارد مرحله بعد از ایجاد درخواست می شود 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static async Task<ServiceResult> TrafficLicenseSaveRequestAsync(TrafficLicenseRequestModel param, string currentUser)
        {
            // Resolves the acting user. A non-blank currentUser argument wins. Otherwise the
            // signed-in user's OfficeUsername is used, or UserName when that is blank, and with no
            // signed-in user the call fails. The same resolution opens the pay, workflow and SMS
            // methods.
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده نامشخص است");

            }
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo != null)
                currentUser = (Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? Web.Share.Security.CurrentUser.CurrentUserInfo.UserName : Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername);

            ElrarelEntities db = DbInstance;

            DateTime acceptedTargetDate = param.LicenseDateTo;
            bool isTargetDateChanged = false;

            // These date, year and vehicle checks match TrafficLicenseCalcRequestAsync, so a range
            // that priced there passes them here too.
            if (param.LicenseDateFrom.Date < System.DateTime.Now.Date)
            {
                return ServiceResult.GetUnSuccessful("تاریخ درخواست نمی تواند قبل از تاریخ امروز باشد");
            }
            else if (param.LicenseDateTo < param.LicenseDateFrom)
            {
                return ServiceResult.GetUnSuccessful("تاریخ شروع و پایان را به درستی انتخاب نمایید ");
            }

            if (param.LicenseDateTo.ToShamsiYear() != DateTime.Now.ToShamsiYear() || !(param.LicenseDateTo.ToShamsiYear() == param.LicenseDateFrom.ToShamsiYear()))
            {
                return ServiceResult.GetUnSuccessful("امکان ثبت درخواست برای سال بعد وجود ندارد");

            }

            if (param.VehicleGUID.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("خطا - کد خودرو یافت نشد ");
            }

            int vehicleId = Web.Controllers.CControllers.CCar.VehicleGuidToId(param.VehicleGUID);

            if (vehicleId == -1)
            {
                return ServiceResult.GetUnSuccessful("خطا در بازیابی اطلاعات خودرو");
            }

            VoucherGoods selectedCargoType = db.VoucherGoods.AsNoTracking().FirstOrDefault(p => p.VoucherGoodId == param.CargoTypeId);

            if (selectedCargoType == null)
            {
                return ServiceResult.GetUnSuccessful("فعالیت اصلی به درستی انتخاب نشده است");
            }
            // Product type and cargo type must resolve before any licensing lookup; an inactive
            // product type counts as not found.
            ProductTypes selectedProductType = db.ProductTypes.AsNoTracking().FirstOrDefault(p => p.ProductTypeId == param.LicenseKindId && p.IsActive == true);

            if (selectedProductType == null)
            {
                return ServiceResult.GetUnSuccessful("نوع مجوز انتخاب شده معتبر نیست");
            }

            // The licensing record is chosen as in the price calculation: the newest published row
            // when licensing is required, otherwise the newest row.
            var selectedLicLst = db.Licensing.AsNoTracking().OrderByDescending(p => p.LicensingId).Where(p => p.VehicleId == vehicleId).ToList();

            if (selectedLicLst.Count == 0)
            {
                return ServiceResult.GetUnSuccessful("خطا در بازیابی اطلاعات خودرو");
            }
            Licensing selectedLic = new Licensing();
            if (!SystemSettings.DbSettingItems.VehiclesAccess_AllowWithoutLicensing)
            {
                selectedLic = selectedLicLst.FirstOrDefault(p => p.LicenseStatusId == 2 /*LicenseStatus_Published*/);
                if (selectedLic == null) return ServiceResult.GetUnSuccessful("پروانه فعالیت معتبر ، مرتبط با این خودرو یافت نشد");

            }
            else
            {
                selectedLic = selectedLicLst[0];
            }
            CarCategories selectedCarCategory = db.CarCategories.AsNoTracking().FirstOrDefault(p => p.CarCategoryId == selectedLic.CarCategoryId);

            // This reads CurrentUserInfo directly, so the call needs a signed-in user even when
            // currentUser was supplied.
            string licOwnerUserName = (Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 2 /*securityGroup_Driver*/ || Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == 1 /*OfficeDriver*/
                   ? selectedLic.RequestByUser : Web.Share.Security.CurrentUser.CurrentUserInfo.UserName);

            // The result object is filled field by field and then referred to as finalResult;
            // price and description are copied into it after pricing.
            var pf = new TrafficLicenseCalcResultModel()
            {
                CargoTypeTitle = selectedCargoType.Title,
                TrafficLicenseTypeTitle = selectedProductType.Title
            };
            pf.MisPlate = (selectedLic.PlateNo.Value).Plate2HumanRead();
            pf.CarCategoryTitle = selectedCarCategory.Title;
            pf.LicenseDateFrom = param.LicenseDateFrom;
            pf.LicenseDateTo = acceptedTargetDate;
            pf.IsTargetDateChanged = isTargetDateChanged;
            pf.TargetDateChangedDesc = "اعتبار پروانه فعالیت";
            var finalResult = pf;
            // The period and the maximum-date check repeat the calculation step so the saved price
            // matches what was quoted.
            PeriodModel periodDetails = param.LicenseDateFrom.ShamsiPeriodIncludeStartEnd(acceptedTargetDate, SystemSettings.DbSettingItems.TrafficLicense_IncludedPeriods);
            PeriodModel validPeriod = SystemSettings.DbSettingItems.TrafficLicense_AllowMaxDaysForValidRequests.ToPeriodModel();
            DateTime maxValidPeriod = DateTime.Now.AddShamsiPeriodModel(validPeriod);
            if (acceptedTargetDate > maxValidPeriod)
            {
                return ServiceResult.GetUnSuccessful("حداکثر بازه مجاز " + validPeriod.ToStringPeriod() + " می باشد ");

            }

            ServiceResult result = Payment.Services.ProductService.TrafficLicensePrice(selectedLic.CarCategoryId.Value, periodDetails.MapAndClone<PeriodModel>(), param.LicenseKindId);

            if (!result.IsSuccessful)
            {
                return result;
            }
            var calcResult = (TrafficLicenseCalcResultModel)result.ReturnValue;
            finalResult.CalcDescription = calcResult.CalcDescription;
            finalResult.Price = calcResult.Price;
            if (SystemSettings.Customize == CustomizeEnums.melraZo && selectedLic.LicenseTypeId == 1)
                finalResult.Price = 0;

            // The new row starts in status 1 with IsPaid false. Its registration date is split
            // into Shamsi year, month and day. CalcResultObject stores the pricing service's model
            // as JSON; the pay step reads its product lines and price from there, and the detail
            // view reads its price.
            Web.DAL.TrafficLicenses newItem = new Web.DAL.TrafficLicenses()
            {
                TrafficLicenseGUID = Guid.NewGuid(),
                VehicleId = selectedLic.VehicleId.Value,
                PlateNo = selectedLic.PlateNo,
                RequestDate = DateTime.Now,
                RequestBy = licOwnerUserName,
                RequestedBy_OfficeUsername = Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername,
                RegYear = System.DateTime.Now.ToShamsiYear(),
                RegMonth = System.DateTime.Now.ToShamsiMonth(),
                RegDay = System.DateTime.Now.ToShamsiDay(),
                LicenseValidDateFrom = param.LicenseDateFrom,
                LicenseValidDateTo = acceptedTargetDate,
                IsPaid = false,
                CargoTypeId = param.CargoTypeId,
                CarCategoryId = selectedLic.CarCategoryId,
                ProductTypeId = selectedProductType.ProductTypeId,
                LicenseStatusId = 1,// Workflow_LicenseStatus_NotChecked,
                CargoWeight = null,
                CalcDescription = calcResult.CalcDescription,
                CalcResultObject = calcResult.ToJson()

            };

            db.TrafficLicenses.Add(newItem);
            // SaveChanges returns the number of rows written. After a successful insert, Entity
            // Framework has filled newItem.TrafficLicenseId, which the event and the workflow call
            // below depend on.
            int cnt = db.SaveChanges();

            if (cnt > 0)
            {
                // The first event records the move from 0 to the initial status 1, so the history
                // starts with the registration.
                TrafficLicenseSetEvent(new WorkFlowEvents
                {
                    FnId = newItem.TrafficLicenseId,
                    StatusIdChangedFrom = 0,
                    StatusIdChangedTo = newItem.LicenseStatusId,
                    WorkFlowActionTypeId = 1,
                    ActionDescription = "ثبت اولیه درخواست صدور مجوز"
                }, currentUser);

                // Action 1 runs the workflow from status 1 at once. Whether the caller sees
                // success depends on that step, even though the row is already saved.
                ServiceResult wResult = await TrafficLicenseWorkFlowActionAsync(newItem.TrafficLicenseId, 1, "ارجاع به کارتابل", currentUser);

                if (wResult.IsSuccessful)
                {
                    return ServiceResult.GetSuccessful("درخواست شما ثبت شد . برای مشاهده وضعیت درخواست و چاپ مجوز صادر شده به منوی درخواست های مجوز تردد مراجعه نمایید. ");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful(wResult.Message);
                }


            }
            else
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }

        }

        /// <summary>
        /// این سرویس مسئول کسر از حساب کاربر می باشد
        /// </summary>
        /// <param name="TrafficLicenseId"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public async static Task<ServiceResult> TrafficLicensePayRequestAsync(int TrafficLicenseId, string currentUser)
        {
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده نامشخص است");

            }
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo != null)
            {
                currentUser = (Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? Web.Share.Security.CurrentUser.CurrentUserInfo.UserName : Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername);
            }

            ElrarelEntities db = DbInstance;

            // Loads the request tracked, so IsPaid can be saved later through this same context.
            Web.DAL.TrafficLicenses selectedLic = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseId == TrafficLicenseId);
            if (selectedLic == null) return ServiceResult.GetUnSuccessful("درخواست موردنظر یافت نشد");
            // A request already marked paid is not charged again: the event moves it to status 15
            // and the call succeeds.
            if (selectedLic.IsPaid.GetValueOrDefault())
            {

                //این قسمت برای چاپ مجوز وارد کردیم
                TrafficLicenseSetEvent(new WorkFlowEvents
                {
                    FnId = selectedLic.TrafficLicenseId,
                    StatusIdChangedFrom = selectedLic.LicenseStatusId,
                    StatusIdChangedTo = 15,
                    WorkFlowActionTypeId = 1,
                    ActionDescription = "پرداخت با موفقیت صورت گرفته است"
                }, currentUser);

                return ServiceResult.GetSuccessful("پرداخت با موفقیت صورت گرفته است");
            }
            // The balance is read for the request's RequestBy user, which is also the wallet
            // debited below, not necessarily the acting user.
            var result = await Payment.Services.WalletService.BalanceAsync(selectedLic.RequestBy);

            if (!result.IsSuccessful)
            {
                TrafficLicenseSetEvent(new WorkFlowEvents
                {
                    FnId = selectedLic.TrafficLicenseId,
                    StatusIdChangedFrom = selectedLic.LicenseStatusId,
                    StatusIdChangedTo = 14,
                    WorkFlowActionTypeId = 0,
                    ActionDescription = "خطا در خواندن کیف پول"
                }, currentUser);

                return ServiceResult.GetUnSuccessful("خطا در خواندن کیف پول");
            }
            // The price compared with the balance is the one stored at save time, not a fresh
            // quote.
            var lic = JsonConvert.DeserializeObject<TrafficLicenseCalcResultModel>(selectedLic.CalcResultObject);
            var walletValue = Convert.ToInt64(result.ReturnValue);
            // Any shortfall puts the request in status 14 through the event and stops before any
            // deduction.
            if (walletValue < lic.Price)
            {
                TrafficLicenseSetEvent(new WorkFlowEvents
                {
                    FnId = selectedLic.TrafficLicenseId,
                    StatusIdChangedFrom = selectedLic.LicenseStatusId,
                    StatusIdChangedTo = 14,
                    WorkFlowActionTypeId = 0,
                    ActionDescription = "موجودی کیف پول کافی نیست"
                }, currentUser);

                return ServiceResult.GetUnSuccessful("موجودی کیف پول کافی نیست");
            }

            bool isDecreasedFromWalletSuccessful = true;

            // Lines with the same ProductId, ProductTypeId and Amount are merged into one
            // deduction. Two lines of product 7 at 100000 each become one transaction of 200000
            // with ProductCount 2.
            foreach (var item in (lic.SelectedProducts.GroupBy(fields => new { fields.ProductId, fields.ProductTypeId, fields.Amount }).Select(g => new { g.Key.ProductTypeId, g.Key.ProductId, g.Key.Amount, Count = g.Count() })))
            {
                // A product that already has a transaction for this license is skipped. A retry
                // after a partial failure therefore deducts only the products not yet recorded.
                if (db.Transactions.Any(p => p.ProductId == item.ProductId && p.FnId == selectedLic.TrafficLicenseId))
                    continue;
                var lresult = await Payment.Services.WalletService.DecreaseWalletAsync(new TransactionModel()
                {
                    Amount = item.Amount * item.Count,
                    TransactionTypeId = 1,
                    ProductTypeId = item.ProductTypeId,
                    ProductId = item.ProductId,
                    ProductCount = item.Count,
                    TransactionStatusId = 2,// Ok
                    RequestedByUser = selectedLic.RequestBy,
                    RequestedBy_OfficeUsername = currentUser,
                    FnId = selectedLic.TrafficLicenseId,
                    MoreDetails = "پلاک : " + selectedLic.PlateNo.Plate2HumanRead()
                }, false);
                // A failed deduction is logged and the loop goes on with the remaining products;
                // the flag alone makes the overall call fail afterward.
                if (!lresult.IsSuccessful)
                {

                    isDecreasedFromWalletSuccessful = false;
                    Monitoring.MonitoringExtensions.InsertLog(lresult.ReturnValue);

                }
            }

            if (!isDecreasedFromWalletSuccessful)
            {
                TrafficLicenseSetEvent(new WorkFlowEvents
                {
                    FnId = selectedLic.TrafficLicenseId,
                    StatusIdChangedFrom = selectedLic.LicenseStatusId,
                    StatusIdChangedTo = 14,
                    WorkFlowActionTypeId = 0,
                    ActionDescription = "کسر از حساب با خطا همراه بود"
                }, currentUser);

                return ServiceResult.GetUnSuccessful("کسر از حساب با خطا همراه بود");
            }

            // IsPaid is saved through this context first. The event then sets status 15 through
            // its own context, using the status loaded at the start of this method as the from
            // value.
            selectedLic.IsPaid = true;
            db.SaveChanges();
            TrafficLicenseSetEvent(new WorkFlowEvents
            {
                FnId = selectedLic.TrafficLicenseId,
                StatusIdChangedFrom = selectedLic.LicenseStatusId,
                StatusIdChangedTo = 15,
                WorkFlowActionTypeId = 1,
                ActionDescription = "کسر از حساب با موفقیت همراه بود"
            }, currentUser);

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS);
        }
        #endregion

        #region WorkFlow

        #region Services

        /// <summary>
        /// Writes one workflow event and applies its target status to the license. With no
        /// resolvable user it returns without writing. The event is stamped with sub-system 4, the
        /// current time, its Shamsi parts and the user. The license's status and last action type
        /// are then set from the event and both are saved in one SaveChanges. Events with equal
        /// from and to values, as used for SMS logs, leave the status as it was.
        /// </summary>
        private static void TrafficLicenseSetEvent(WorkFlowEvents param, string currentUser)
        {
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo == null)
            {
                return;
            }
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo != null)
            {
                currentUser = (Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? Web.Share.Security.CurrentUser.CurrentUserInfo.UserName : Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername);
            }

            ElrarelEntities db = DbInstance;

            // The license is reloaded in this method's own context, so whatever status the caller
            // saved is overwritten by StatusIdChangedTo.
            var selectedLic = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseId == param.FnId);
            param.SubSystemId = 4;//TrafficLicensing
            param.EventDate = DateTime.Now;
            param.RegYear = System.DateTime.Now.ToShamsiYear();
            param.RegMonth = System.DateTime.Now.ToShamsiMonth();
            param.RegDay = System.DateTime.Now.ToShamsiDay();
            param.ExecuteBy = currentUser;

            db.WorkFlowEvents.Add(param);

            selectedLic.LicenseStatusId = param.StatusIdChangedTo;

            // WorkFlowActionTypeId must have a value that fits in a short; the action codes used
            // in this class, up to 104, do.
            selectedLic.LastWorkFlowActionTypeId = Convert.ToInt16(param.WorkFlowActionTypeId.Value);



            var cnt = db.SaveChanges();


            Monitoring.MonitoringExtensions.InsertLog(param);
        }
        /// <summary>
        /// Advances one request by one workflow step. NextState for sub-system 4 maps the current
        /// status and the action to a target. The description rule, the final-state check and the
        /// missing-state check run first, then the refund branch, then a switch on the target state
        /// that saves changes, logs the event and may send an SMS.
        /// </summary>
        public static async Task<ServiceResult> TrafficLicenseWorkFlowActionAsync(int trafficLicenseId, int actionType, string actionDesc, string currentUser)
        {
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده نامشخص است");

            }
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo != null)
                currentUser = (Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? Web.Share.Security.CurrentUser.CurrentUserInfo.UserName : Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername);

            WorkFlowActionResultModel actionsResult = null;

            ElrarelEntities db = DbInstance;

            Web.DAL.TrafficLicenses selectedLic = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseId == trafficLicenseId);


            // The request must exist and carry a status, since both are dereferenced before any
            // check.
            int currentState = selectedLic.LicenseStatusId.Value;
            WorkFlowNextStateModel nextState = StatesService.NextState(4, currentState, actionType);


            // A blank description is filled from the state's system text, unless the target
            // demands a user description, in which case the call fails.
            if (actionDesc.IsNullOrEmptyOrWhiteSpace())
            {
                if (nextState.IsNeedUserDescription)
                {
                    return ServiceResult.GetUnSuccessful("توضبحات خود را برای این عملیات وارد سازید");
                }
                else
                {
                    actionDesc = nextState.SystemDescription;
                }
            }

            // Reaching a final state returns an unsuccessful result with ReturnValue true, which
            // ends the repeat loop in IssueRegisteredRequestsAsync.
            if (nextState.IsFinal)
            {
                string msg = nextState.FinalMessage.IsNullOrEmptyOrWhiteSpace() ? "پایان فرایند - برای این فرایند مرحله بعدی تعریف نشده است" : nextState.FinalMessage;
                return ServiceResult.GetUnSuccessful(msg, true);
            }
            // A missing next state returns ReturnValue -1, which RefuseRequestTrafficLicenseAsync
            // recognises to show its own message.
            if (nextState.NextState == -1)
            {
                return ServiceResult.GetUnSuccessful("مرحله بعدی برای این وضعیت تعریف نشده است ", -1);
            }

            // A refund moves the status only after the wallet refund succeeds; the event records
            // action 14 from the status read at the start.
            if (actionType == 14) // refund
            {
                ServiceResult refundResult = await Payment.Services.WalletService.RefundTrafficLicenseAsync(trafficLicenseId, currentUser);
                if (refundResult.IsSuccessful)
                {
                    selectedLic.LicenseStatusId = nextState.NextState;
                    db.SaveChanges();

                    TrafficLicenseSetEvent(new WorkFlowEvents
                    {
                        FnId = trafficLicenseId,
                        StatusIdChangedFrom = currentState,
                        StatusIdChangedTo = nextState.NextState,
                        WorkFlowActionTypeId = 14,
                        ActionDescription = "استرداد وجه"
                    }, currentUser);

                    return ServiceResult.GetSuccessful(refundResult.Message);
                }
                return ServiceResult.GetUnSuccessful(refundResult.Message);
            }

            switch (nextState.NextState)
            {
                // State 31 refers the request for review. It is saved, logged, and answered with a
                // success alert; no SMS case below matches 31.
                case 31:
                    selectedLic.LicenseStatusId = nextState.NextState;
                    db.SaveChanges();

                    TrafficLicenseSetEvent(new WorkFlowEvents
                    {
                        FnId = selectedLic.TrafficLicenseId,
                        StatusIdChangedFrom = currentState,
                        StatusIdChangedTo = nextState.NextState,
                        WorkFlowActionTypeId = actionType,
                        ActionDescription = actionDesc
                    }, currentUser);

                    actionsResult = new WorkFlowActionResultModel()
                    {
                        SmsMessage = "درخواست شما جهت بررسی ارجاع شد",
                        AlertMessage = "درخواست شما جهت بررسی ارجاع شد",
                        IsSendMessage = true,
                        NewState = nextState.NextState,
                        IsSuccessfull = true,
                    };
                    break;

                // State 5 confirms a cancellation and returns at once, before the SMS step.
                case 5:
                    selectedLic.LicenseStatusId = nextState.NextState;
                    db.SaveChanges();

                    TrafficLicenseSetEvent(new WorkFlowEvents
                    {
                        FnId = selectedLic.TrafficLicenseId,
                        StatusIdChangedFrom = currentState,
                        StatusIdChangedTo = nextState.NextState,
                        WorkFlowActionTypeId = actionType,
                        ActionDescription = actionDesc
                    }, currentUser);

                    return ServiceResult.GetSuccessful("انصراف از درخواست شما تایید شد");



                // State 14 runs the payment. When it succeeds, the payment's event has already set
                // status 15, so the recursive action 1 computes the next step from there. When it
                // fails, the status is put back to 14 and the payment's own message is returned.
                case 14:
                    ServiceResult payResult = await TrafficLicensePayRequestAsync(selectedLic.TrafficLicenseId, currentUser);
                    if (payResult.IsSuccessful)
                    {
                        return await TrafficLicenseWorkFlowActionAsync(selectedLic.TrafficLicenseId, 1, "پرداخت و کسر از کیف پول موفق", currentUser);
                    }
                    else
                    {
                        TrafficLicenseSetEvent(new WorkFlowEvents
                        {
                            FnId = selectedLic.TrafficLicenseId,
                            StatusIdChangedFrom = currentState,
                            StatusIdChangedTo = 14,
                            WorkFlowActionTypeId = 0,
                            ActionDescription = "پرداخت و کسر از کیف پول ناموفق "
                        }, currentUser);

                        return payResult;
                    }

                // Both targets issue the license, but only for a paid request. An unpaid one is
                // set to status 14 and the call fails before any number is assigned.
                case 2:
                case 15:
                    if (!selectedLic.IsPaid.GetValueOrDefault())
                    {
                        selectedLic.LicenseStatusId = 14;
                        db.SaveChanges();

                        TrafficLicenseSetEvent(new WorkFlowEvents
                        {
                            FnId = selectedLic.TrafficLicenseId,
                            StatusIdChangedFrom = currentState,
                            StatusIdChangedTo = 14,
                            WorkFlowActionTypeId = 0,
                            ActionDescription = "مرحله پرداخت تایید نشده است "
                        }, currentUser);

                        return ServiceResult.GetUnSuccessful("مرحله پرداخت ناموفق بود. مجدد اقدام نمایید");
                    }

                    // The count covers every license row with this plate, this one included, so a
                    // plate's third row gets suffix 003. With base characters B and plate
                    // 123456789 the number is B123456789003. The format pads to three digits;
                    // higher counts produce longer numbers.
                    int cntLic = db.TrafficLicenses.Count(p => p.PlateNo == selectedLic.PlateNo);
                    selectedLic.LicenseDate = DateTime.Now;
                    selectedLic.LicenseNumber = SystemSettings.DbSettingItems.LicenseNumber_BaseLeftChars + selectedLic.PlateNo.Value.ToString() + cntLic.ToString("000");

                    // Issuing clears the last rejection details left by an earlier reject or
                    // cancel.
                    selectedLic.LastRejectDateTime = null;
                    selectedLic.LastRejectDesc = null;
                    selectedLic.LastRejectBy = null;
                    db.SaveChanges();

                    TrafficLicenseSetEvent(new WorkFlowEvents
                    {
                        FnId = selectedLic.TrafficLicenseId,
                        StatusIdChangedFrom = currentState,
                        StatusIdChangedTo = nextState.NextState,
                        WorkFlowActionTypeId = actionType,
                        ActionDescription = "صادر شد"
                    }, currentUser);


                    actionsResult = new WorkFlowActionResultModel()
                    {
                        SmsMessage = "مجوز تردد خودرو با پلاک زیر صادر شد.\n" +
                                            "پلاک : " + (selectedLic.PlateNo.Value).Plate2HumanRead(),
                        AlertMessage = "مجوز تردد با موفقیت صادر شد",
                        IsSendMessage = true,
                        NewState = nextState.NextState,
                        IsSuccessfull = true,
                    };
                    break;
                // States 3 and 8 both record when, why and by whom; only the alert text differs,
                // chosen by the target state.
                case 3:
                case 8:
                    selectedLic.LastRejectDateTime = DateTime.Now;
                    selectedLic.LastRejectDesc = actionDesc;
                    selectedLic.LastRejectBy = currentUser;
                    db.SaveChanges();

                    TrafficLicenseSetEvent(new WorkFlowEvents
                    {
                        FnId = selectedLic.TrafficLicenseId,
                        StatusIdChangedFrom = currentState,
                        StatusIdChangedTo = nextState.NextState,
                        WorkFlowActionTypeId = actionType,
                        ActionDescription = actionDesc
                    }, currentUser);
                    string message = (nextState.NextState == 3 ? "درخواست با موفقیت رد شد" : "مجوز با موفقیت باطل شد");
                    actionsResult = new WorkFlowActionResultModel()
                    {
                        SmsMessage = "مجوز تردد خودرو با پلاک زیر رد/باطل شد.\n" +
                                            "پلاک : " + (selectedLic.PlateNo.Value).Plate2HumanRead(),
                        AlertMessage = message,
                        IsSendMessage = true,
                        NewState = nextState.NextState,
                        IsSuccessfull = true,
                    };
                    break;
            }




            // The SMS goes to the user named in RequestBy, looked up by user name. Only targets 2,
            // 8 and 3 send, and each needs its own setting. Every send is logged as an event whose
            // from and to are the same state, with action 103 when the send succeeded and 104
            // otherwise.
            if (actionsResult.IsSendMessage)
            {

                Users selectedUser = db.Users.AsNoTracking().FirstOrDefault(p => p.UserName == selectedLic.RequestBy);

                switch (actionsResult.NewState)
                {
                    case 2: // published
                        if (SystemSettings.DbSettingItems.SMS_TrafficLicensingIssue)
                        {
                            ServiceResult sms = await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                            {
                                MessageBody = actionsResult.SmsMessage,
                                MobileNumber = selectedUser.MobileNumber.ToInt64(),
                                ToUserName = selectedUser.UserName,
                                FnKeyId = selectedLic.TrafficLicenseId,
                                PlateNo = selectedLic.PlateNo.Value,
                                WithHeader = true,
                                WithRef = true,
                                SubSystemId = 4, // TrafficLicensing
                                SystemMessageId = 403, // SmsSystemMessages_TrafficLicensingIssue
                                NationalCode = selectedUser.NationalId ?? selectedUser.NationalCode
                            });
                            TrafficLicenseSetEvent(new WorkFlowEvents
                            {
                                FnId = selectedLic.TrafficLicenseId,
                                StatusIdChangedFrom = nextState.NextState,
                                StatusIdChangedTo = nextState.NextState,
                                WorkFlowActionTypeId = sms.IsSuccessful ? 103 : 104,
                                ActionDescription = "ارسال پیامک : " + actionsResult.SmsMessage
                            }, currentUser);
                        }

                        break;
                    case 8: // canceled

                        // The cancellation SMS is sent without sub-system, system message id or
                        // national code, unlike the other two cases.
                        if (SystemSettings.DbSettingItems.SMS_TrafficLicensingCancel)
                        {
                            ServiceResult sms = await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                            {
                                MessageBody = actionsResult.SmsMessage,
                                MobileNumber = selectedUser.MobileNumber.ToInt64(),
                                ToUserName = selectedUser.UserName,
                                FnKeyId = selectedLic.TrafficLicenseId,
                                PlateNo = selectedLic.PlateNo.Value,
                                WithHeader = true,
                                WithRef = true
                            });
                            TrafficLicenseSetEvent(new WorkFlowEvents
                            {
                                FnId = selectedLic.TrafficLicenseId,
                                StatusIdChangedFrom = nextState.NextState,
                                StatusIdChangedTo = nextState.NextState,
                                WorkFlowActionTypeId = sms.IsSuccessful ? 103 : 104,
                                ActionDescription = "ارسال پیامک : " + actionsResult.SmsMessage
                            }, currentUser);
                        }
                        break;
                    case 3: // rejected
                        if (SystemSettings.DbSettingItems.SMS_TrafficLicensingReject)
                        {
                            ServiceResult sms = await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                            {
                                MessageBody = actionsResult.SmsMessage,
                                MobileNumber = selectedUser.MobileNumber.ToInt64(),
                                ToUserName = selectedUser.UserName,
                                FnKeyId = selectedLic.TrafficLicenseId,
                                PlateNo = selectedLic.PlateNo.Value,
                                SubSystemId = 4, //TrafficLicensing
                                SystemMessageId = 401,//SmsSystemMessages_TrafficLicensingReject
                                NationalCode = selectedUser.NationalId ?? selectedUser.NationalCode,
                                WithHeader = true,
                                WithRef = true
                            });
                            TrafficLicenseSetEvent(new WorkFlowEvents
                            {
                                FnId = selectedLic.TrafficLicenseId,
                                StatusIdChangedFrom = nextState.NextState,
                                StatusIdChangedTo = nextState.NextState,
                                WorkFlowActionTypeId = sms.IsSuccessful ? 103 : 104,
                                ActionDescription = "ارسال پیامک : " + actionsResult.SmsMessage
                            }, currentUser);

                        }
                        break;


                }
            }

            // The branches that reach this point carry nextState.IsFinal as ReturnValue. That is
            // false here, because final states returned earlier, so the issuing job keeps stepping
            // after such a success.
            if (actionsResult.IsSuccessfull)
            {
                return ServiceResult.GetSuccessful(actionsResult.AlertMessage, nextState.IsFinal);
            }
            else
            {
                return ServiceResult.GetUnSuccessful(actionsResult.AlertMessage);
            }

        }

        /// <summary>
        /// Sends an SMS through the proxy first, then logs it against the license named by FnKeyId.
        /// The event keeps the current status and records the number and text, with action 103 or
        /// 104 according to the send result.
        /// </summary>
        public static async Task<ServiceResult> SendSaveSmsAsync(SendSmsModel sms, string currentUser)
        {
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده نامشخص است");

            }
            if (currentUser.IsNullOrEmptyOrWhiteSpace() && Web.Share.Security.CurrentUser.CurrentUserInfo != null)
                currentUser = (Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? Web.Share.Security.CurrentUser.CurrentUserInfo.UserName : Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername);

            ElrarelEntities db = DbInstance;
            var smsResult = await SmsProxyService.SendSaveSmsAsync(sms);
            Web.DAL.TrafficLicenses selectedLic = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseId == sms.FnKeyId);
            TrafficLicenseSetEvent(new WorkFlowEvents
            {
                FnId = Convert.ToInt32(sms.FnKeyId),
                StatusIdChangedFrom = selectedLic.LicenseStatusId,
                StatusIdChangedTo = selectedLic.LicenseStatusId,
                WorkFlowActionTypeId = smsResult.IsSuccessful ? 103 : 104,
                ActionDescription = "ارسال پیامک :  (" + sms.MobileNumber.ToString() + ") " + sms.MessageBody
            }, currentUser);

            return smsResult;

        }
        #endregion



        #endregion

        #region Lists

        /// <summary>
        /// Builds a deferred query over the license view; nothing runs until the caller enumerates
        /// it. Each filter is added only when set: a zero id means no filter, and the two upper
        /// dates are pushed to the end of their day. The columns and rows returned depend on the
        /// caller's security group.
        /// </summary>
        public static async Task<Object> TrafficLicensesListAsync(TrafficLicenseInquiryModel param)
        {
            ElrarelEntities db = DbInstance;
            IQueryable<vwTrafficLicense> selectedItemsLst = db.vwTrafficLicense.AsQueryable();

            if (param.ValidDateFrom.HasValue)
            {
                selectedItemsLst = selectedItemsLst.Where(p => p.LicenseValidDateFrom >= param.ValidDateFrom);

            }
            if (param.ValidDateTo.HasValue)
            {
                // ToEndTimeOfDate is written back into param, so a date-only upper bound still
                // includes rows from later in that day.
                param.ValidDateTo = param.ValidDateTo.ToEndTimeOfDate();
                selectedItemsLst = selectedItemsLst.Where(p => p.LicenseValidDateTo <= param.ValidDateTo);
            }
            if (param.LicenseDateFrom.HasValue)
            {
                selectedItemsLst = selectedItemsLst.Where(p => p.LicenseDate >= param.LicenseDateFrom);

            }
            if (param.LicenseDateTo.HasValue)
            {
                param.LicenseDateTo = param.LicenseDateTo.ToEndTimeOfDate();
                selectedItemsLst = selectedItemsLst.Where(p => p.LicenseDate <= param.LicenseDateTo);

            }
            if (param.LicenseStatusId != 0)
            {
                selectedItemsLst = selectedItemsLst.Where(p => p.LicenseStatusId == param.LicenseStatusId);
            }
            if (param.CarCategoryId != 0)
            {
                selectedItemsLst = selectedItemsLst.Where(p => p.CarCategoryId == param.CarCategoryId);
            }
            if (param.CargoTypeId != 0)
            {
                selectedItemsLst = selectedItemsLst.Where(p => p.CargoTypeId == param.CargoTypeId);
            }
            if (param.ProductTypeId != 0)
            {
                selectedItemsLst = selectedItemsLst.Where(p => p.ProductTypeId == param.ProductTypeId);
            }

            if (!param.PlateNo.IsNullOrEmptyOrWhiteSpace())
            {
                // Convert.ToInt32 requires the plate text to be numeric; the view stores plates as
                // integers.
                int intPlate = Convert.ToInt32(param.PlateNo);
                selectedItemsLst = selectedItemsLst.Where(p => p.PlateNo == intPlate);
            }

            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                // Group 6 has no body and falls through to group 7. Both see only requests they
                // made or own, with the full column set.
                case 6:

                case 7:
                    return selectedItemsLst.Where(p => (p.RequestBy == CurrentUser.CurrentUserInfo.UserName) || (p.OwnerUserName == CurrentUser.CurrentUserInfo.UserName))
                                    .Select(p => new
                                    {
                                        p.TrafficLicenseGUID,
                                        p.LicenseStatusId,
                                        p.RequestDate,
                                        p.FinalRequestByFullName,
                                        p.IsPaid,
                                        p.MISPlate,
                                        p.LicenseValidDateFrom,
                                        p.LicenseValidDateTo,
                                        p.LastRejectDesc,
                                        p.LastRejectDateTime,
                                        p.CargoTitle,
                                        p.LicensingStatuseTitle,
                                        p.CalcDescription,
                                        p.CargoWeight,
                                        p.LicenseDate,
                                        p.LicenseNumber,
                                        p.ProductTitle,
                                        p.Amount
                                    }).AsQueryable();

                // Group 12 sees every row that passed the filters, with the same columns.
                case 12:
                    return selectedItemsLst.Select(p => new
                    {
                        p.TrafficLicenseGUID,
                        p.LicenseStatusId,
                        p.RequestDate,
                        p.FinalRequestByFullName,
                        p.IsPaid,
                        p.MISPlate,
                        p.LicenseValidDateFrom,
                        p.LicenseValidDateTo,
                        p.LastRejectDesc,
                        p.LastRejectDateTime,
                        p.CargoTitle,
                        p.LicensingStatuseTitle,
                        p.CalcDescription,
                        p.CargoWeight,
                        p.LicenseDate,
                        p.LicenseNumber,
                        p.ProductTitle,
                        p.Amount
                    }).AsQueryable();

                // Group 9 sees only published requests (status 2) and a reduced column set without
                // ids, people or payment flags.
                case 9:
                    return selectedItemsLst.Where(p => p.LicenseStatusId == 2)
                                    .Select(p => new
                                    {
                                        p.RequestDate,
                                        p.MISPlate,
                                        p.LicenseValidDateFrom,
                                        p.LicenseValidDateTo,
                                        p.CargoTitle,
                                        p.LicensingStatuseTitle,
                                        p.CargoWeight,
                                        p.LicenseDate,
                                        p.LicenseNumber,
                                        p.ProductTitle,
                                        p.Amount
                                    }).AsQueryable();


                // Any other group receives the view entities themselves with all their columns.
                default:
                    return selectedItemsLst;
            }

        }

        #endregion



        #region other Functions

        /// <summary>
        /// Cancels a request on behalf of the signed-in user. Groups 6 and 7 may cancel only
        /// requests whose RequestBy is their own user name; other groups pass straight to the
        /// workflow with action 5.
        /// </summary>
        public static async Task<ServiceResult> RefuseRequestTrafficLicenseAsync(string guid)
        {
            if (CurrentUser.CurrentUserInfo == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر درخواست کننده نامشخص است ");
            }
            string currentUser = (Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace() ? Web.Share.Security.CurrentUser.CurrentUserInfo.UserName : Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername);


            ElrarelEntities db = DbInstance;

            Guid cguid = Guid.Parse(guid);
            Web.DAL.TrafficLicenses selectedLicense = db.TrafficLicenses.FirstOrDefault(p => p.TrafficLicenseGUID == cguid);
            if (selectedLicense == null) return ServiceResult.GetUnSuccessful("درخواست مجوز تردد یافت نشد");

            switch (Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case 6:
                case 7:
                    if (selectedLicense.RequestBy != CurrentUser.CurrentUserInfo.UserName)
                        return ServiceResult.GetUnSuccessful("شما اجازه ثبت انصراف برای این  درخواست را ندارید");
                    break;
                default:

                    break;
            }

            ServiceResult workFlowResult = await TrafficLicenseWorkFlowActionAsync(selectedLicense.TrafficLicenseId, 5 /*WorkFlow_LicenseAcionType_Cancel*/
                                                                                , "انصراف بنا به درخواست ", currentUser);
            // A -1 ReturnValue means the status has no cancel step, so the generic message is
            // replaced by one saying that cancelling is not possible at this stage.
            if (!workFlowResult.IsSuccessful && workFlowResult.ReturnValue != null && Convert.ToInt32(workFlowResult.ReturnValue) == -1)
            {
                workFlowResult.Message = "امکان انصراف از درخواست در این مرحله ، وجود ندارد";

            }
            return workFlowResult;


        }




        #endregion
        public static async Task<IQueryable> EventsByTrafficLicenseIdAsync(int trafficLicenseId)
        {
            ElrarelEntities db = DbInstance;
            // The query is returned unexecuted, ordered oldest event first.
            return db.vwTrafficLicensingEvents.AsNoTracking().Where(p => p.TrafficLicenseId == trafficLicenseId).OrderBy(p => p.EventDate).AsQueryable();
        }
        public static async Task<Object> CargoTypesAsync()
        {
            ElrarelEntities db = DbInstance;
            // The full list of cargo types that the request methods look up by CargoTypeId.
            return db.VoucherGoods.ToList();
        }
        /// <summary>
        /// Rejects requests left in status 14. It selects those whose end date is after the start
        /// of today, or whose start date plus the configured days is before it. With 3 days, a
        /// request from D-5 to D-1 is caught by the second test, since D-2 is before D. Each row is
        /// set to 41, saved, and logged under "Service"; the owner is texted when the setting is on
        /// and the vehicle has a phone.
        /// </summary>
        public static async Task RejectUnPaidRequestsAsync(long jobId)
        {
            ElrarelEntities db = DbInstance;
            int periodDate = SystemSettings.DbSettingItems.TrafficLicense_RejectPendingRequestAfetrPeriodDays;
            var preDay = System.DateTime.Now.ToStartTimeOfDate();

            List<Web.DAL.TrafficLicenses> lst = db.TrafficLicenses.Where(p => p.LicenseStatusId == 14 &&
            (p.LicenseValidDateTo > preDay || System.Data.Entity.Core.Objects.EntityFunctions.AddDays(p.LicenseValidDateFrom, periodDate) < preDay)).ToList();
            foreach (var l in lst)
            {
                // The old status is kept before overwriting, because the event needs it as its
                // from value.
                int? previousStatusId = l.LicenseStatusId;
                l.LicenseStatusId = 41;
                l.LastRejectBy = "Service";
                l.LastRejectDateTime = System.DateTime.Now;
                db.SaveChanges();

                TrafficLicenseSetEvent(new WorkFlowEvents
                {
                    FnId = l.TrafficLicenseId,
                    StatusIdChangedFrom = previousStatusId,
                    StatusIdChangedTo = 41,
                    WorkFlowActionTypeId = 103,
                    ActionDescription = "درخواست به علت عدم پرداخت رد شد"
                }, "Service");

                if (SystemSettings.DbSettingItems.SMS_TrafficLicensingRejectUnpaidRequest)
                {

                    Vehicles selectedVehicle = db.Vehicles.AsNoTracking().FirstOrDefault(p => p.VehicleId == l.VehicleId);
                    if ((selectedVehicle != null) && !selectedVehicle.OwnerCellPhone.IsNullOrEmptyOrWhiteSpace())
                    {
                        string msg = "درخواست مجوز تردد شما به علت عدم پرداخت رد شد";

                        // The SMS is addressed to the vehicle owner's phone but names the
                        // requester as recipient, and carries the job id.
                        await SmsProxyService.SendSaveSmsAsync(new SendSmsModel()
                        {
                            SubSystemId = 4, // TrafficLicensing
                            SystemMessageId = 113, // SmsSystemMessages_Return_Notification_TlId
                            FnKeyId = l.TrafficLicenseId, // Return_Notification_TlId
                            MobileNumber = selectedVehicle.OwnerCellPhone.ToLong(),
                            FromUserName = "Service",
                            ToUserName = l.RequestBy,
                            PlateNo = l.PlateNo,
                            NationalId = null,
                            MessageBody = msg,
                            WithHeader = true,
                            WithRef = true,
                            FromUserId = 0,
                            JobId = jobId
                        });
                    }

                }
            }
        }
        /// <summary>
        /// Pays pending requests in status 14 whose end date is today or later and whose start date
        /// plus the configured days is today or earlier. With 3 days, a request from D-3 to D+5
        /// qualifies because D-3 plus 3 is D. Each is pushed with action 1 as "Service", and the
        /// results are not checked.
        /// </summary>
        public static async Task PayUnPaidRequestsAsync(long jobId)
        {
            ElrarelEntities db = DbInstance;
            int periodDate = SystemSettings.DbSettingItems.TrafficLicense_RejectPendingRequestAfetrPeriodDays;
            var preDay = System.DateTime.Now.ToStartTimeOfDate();

            List<Web.DAL.TrafficLicenses> lst = db.TrafficLicenses.AsNoTracking().Where(p => p.LicenseStatusId == 14 &&
            (p.LicenseValidDateTo >= preDay && System.Data.Entity.Core.Objects.EntityFunctions.AddDays(p.LicenseValidDateFrom, periodDate) <= preDay)).ToList();
            foreach (var l in lst)
            {
                await TrafficLicenseWorkFlowActionAsync(l.TrafficLicenseId, 1/* Workflow_LicenseAcionType_PayAndIssue*/,
                    "پرداخت و صدور توسط سرویس", "Service");
            }
        }
        /// <summary>
        /// Takes requests in status 1 or 31 and repeats action 1 on each one while the result is
        /// successful and its ReturnValue is not true. Each call advances the request one workflow
        /// step. The loop for a request stops at the first unsuccessful result, such as a final
        /// state, no next state, a failed payment or an unpaid issue.
        /// </summary>
        public static async Task IssueRegisteredRequestsAsync(long jobId)
        {
            ElrarelEntities db = DbInstance;


            List<Web.DAL.TrafficLicenses> lst = db.TrafficLicenses.AsNoTracking().Where(p => p.LicenseStatusId == 1 || p.LicenseStatusId == 31).ToList();

            foreach (var l in lst)
            {
                var result = await TrafficLicenseWorkFlowActionAsync(l.TrafficLicenseId, 1/* Workflow_LicenseAcionType_PayAndIssue*/,
                                "پرداخت و صدور توسط سرویس", "Service");

                while (result.IsSuccessful && !result.ReturnValue.ToBool())
                {
                    result = await TrafficLicenseWorkFlowActionAsync(l.TrafficLicenseId, 1/* Workflow_LicenseAcionType_PayAndIssue*/,
                                "پرداخت و صدور توسط سرویس", "Service");
                }
            }

        }

    }
}
