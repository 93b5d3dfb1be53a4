/*
 * Looks up one vehicle licence request by tracking code in the UTCMS service and copies every
 * field of the returned record into a local VehicleRequestLicense row. Mismatches are collected as
 * import errors and stored on that row. The method then builds a registration model for the
 * request's owner. For a person it may also check the mobile number with the Shahkar service, and
 * for an organisation it may look the company up in the company registry. The row is saved before
 * either outside check runs. Every exception becomes an unsuccessful ServiceResult, and a
 * successful result carries either the plain registration model or, in tracking-code-only mode, a
 * copy with vehicle details added.
 */
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Utcms.Definitions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Web.Share;
using Elrarel.Web.Users.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// When isJustTrackingCode is true, the caller's VIN and plate are taken from the service
        /// record instead of being checked. When validateData is false, the Shahkar and
        /// company-registry calls are skipped. A failed check still returns success: its outcome
        /// travels in the model's HasError and ErrorMessage.
        /// </summary>
        public static async Task<ServiceResult> GetLicenseInquiryByTrackingCode(LicenseInquiryImportAndResultModel param, bool isJustTrackingCode, bool validateData)
        {
            try
            {
                // Ownership and plate/VIN mismatches go here instead of ending the method, so the
                // record is still saved and the problems are kept in ImportErrors.
                List<string> Errors = new List<string>();
                // One context instance is used for both the user lookups and the save below, so
                // the entity found by tracking code is tracked and its changes are written by
                // SaveChanges.
                ElrarelEntities Db = DbInstance;

                // درخواست استعلام جواز 

                decimal TrackingCode = System.Convert.ToDecimal(param.TrackingCode);

                // Text that is not a number makes Convert.ToDecimal throw a FormatException. The
                // final catch turns that into a failed result before any service call is made.
                var result = await client.GetRequestLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password,0,300,null,null,null,null,TrackingCode);

                // An empty or missing list returns a failure at once. Nothing is saved in that
                // case.
                if (result.ObjList == null || result.ObjList.Count==0)
                {
                        return ServiceResult.GetUnSuccessful( "درخواستی با این کد پیگیری یافت نشد");
                }

                // Only the first returned record is used, and any further matches are ignored.
                var item = result.ObjList[0];
                
                // تست اینکه آیا از درخواست مورد نظر در پاسخ پیدا شده یا خیر

                if (item.rqsTrackingCode.ToString() != param.TrackingCode)
                {
                    // The tracking codes are compared as text, so the input must match exactly how
                    // the service's code prints. For example, an input of "00123" parses to 123,
                    // but "123" != "00123", so the request is rejected.
                    return ServiceResult.GetUnSuccessful( "خطای UTCMS - درخواستی با این کدپیگیری یافت نشد");
                }

                // Builds the numeric plate from its four parts, with the letter code padded to two
                // digits. For example, parts 12, 5, 345 and 67 become "12"+"05"+"345"+"67" =
                // "120534567", which is 120534567. A result above int.MaxValue makes
                // Convert.ToInt32 throw, and the final catch handles it.
                int PlateNo = System.Convert.ToInt32(item.rqsFirstTwoNo.ToString() + item.rqsCharacterNo.Value.ToString("00") + item.rqsSecondThreeNo.ToString() + item.rqsIRTwoNo.ToString());

                // Copying the service's values into param makes the plate/VIN comparison further
                // down always pass in this mode.
                if (isJustTrackingCode)
                {
                  
                    param.Vin = item.rqsVIN;
                    param.PlateNo = PlateNo;
                }


                // Stays null for ownership types not listed in the switch. For those types no
                // owner error is recorded and no user name is stored.
                Users user = null;

                // بدست اوردن اطلاعات مالک و چک کردن با اطلاعات پارامتر ورودی
                switch (item.rqsFleetOwnershipType)
                {
                    // A personal owner is matched by national code against the local Users table.
                    // A missing user is only recorded as an error.
                    case (byte)(FleetOwnershipType.Sharkatega):

                        user = Db.Users.FirstOrDefault(p => p.NationalCode == item.rqsNationalCode);

                        if(user==null)
                            Errors.Add("مالک مورد نظر ثبت نام نشده است : کد ملی : " + param.NationalCode);


                        break;

                    // These three organisation types are matched by corporate national id. The
                    // request's corporate id must also equal the caller's NationalId, or a second
                    // error is added.
                    case (byte)(FleetOwnershipType.Dolati):
                    case (byte)(FleetOwnershipType.Shahrdari_Dehyari):
                    case (byte)(FleetOwnershipType.Siat):

                        user = Db.Users.FirstOrDefault(p => p.NationalId == item.rqsNationalCorporationCode);
                        
                        if(user==null)
                            Errors.Add("مالک مورد نظر ثبت نام نشده است : شناسه ملی : " + param.NationalId);


                        if (item.rqsNationalCorporationCode != param.NationalId)
                        {
                            Errors.Add( "شناسه ملی (شرکت / سازمان) و کد رهگیری با هم همخوانی ندارد");
                        }
                        break;

                }
                
                // Same plate formula as above. It is compared against param.PlateNo, which in
                // tracking-code-only mode was just set from the same parts.
                int PlateNo2 = System.Convert.ToInt32(item.rqsFirstTwoNo.ToString() + item.rqsCharacterNo.Value.ToString("00") + item.rqsSecondThreeNo.ToString() + item.rqsIRTwoNo.ToString());

                // The VIN comparison ignores case by upper-casing both sides. A null VIN on either
                // side throws, and the final catch returns the exception message.
                if ((PlateNo2 != param.PlateNo) || (item.rqsVIN.ToUpper() != param.Vin.ToUpper()) )
                {
                    Errors.Add( "پلاک وین درخواست با کد پیگیری مطابقت ندارد");
                }


                var item_rqsTrackingCode = item.rqsTrackingCode.ToString();

                // اطلاعات ذخیره شده  - در صورت پیدا شدن بودن آن در جدول UtcmsLicense پیدا یا حاد یدی ساخته می شود
                var VehicleRequestLicense = Db.VehicleRequestLicense.FirstOrDefault(p => p.RQSTrackingCode == item.rqsTrackingCode);
                // OldItem tells apart updating a row that was saved earlier for this tracking code
                // from inserting a new one.
                bool OldItem = true;

                if (VehicleRequestLicense == null)
                {
                    VehicleRequestLicense = new VehicleRequestLicense();
                    OldItem = false;
                }

                
                // Updated on every import, including re-imports of an existing row, so it holds
                // the time of the latest import.
                VehicleRequestLicense.InsertDate = DateTime.Now;

               //89/2/9 : O/w نشد چون خود نماد سیستمی است که رکورد رو افزوده در سیاتم و رکورد شاید جزو درخواستهایی باشد که فقط در سیاتم ذخیره شده باشد و هنوز خود سیستم UTCMS آن آیدی را تخصیص نداده باشد 
                   if (!OldItem)
                       VehicleRequestLicense.RequestLicenseId = item.RequestLicenseId;


                // The rest of the block overwrites every stored field with the service's current
                // values. On a re-import, the local row ends up mirroring the latest UTCMS record.
                VehicleRequestLicense.PromissoryImage = item.PromissoryImage;
                VehicleRequestLicense.PromissoryImageFileType = item.PromissoryImageFileType;
                VehicleRequestLicense.PromissoryTreasuryNo = item.PromissoryTreasuryNo;
                VehicleRequestLicense.RequestInqueryStatus = item.RequestInquiryStatus;
                VehicleRequestLicense.RQSActiveStatusOfCompany = item.rqsActiveStatusOfCompany;
                VehicleRequestLicense.RQSBirthCityId = item.rqsBirthCityId;
                VehicleRequestLicense.RQSBirthCityTitle = item.rqsBirthCityTitle;
                VehicleRequestLicense.RQSBirthDay = item.rqsBirthDay;
                VehicleRequestLicense.RQSBirthProvinceId = item.rqsBirthProvinceId;
                VehicleRequestLicense.RQSBirthProvinceTitle = item.rqsBirthProvinceTitle;
                VehicleRequestLicense.RQSCarAICardNo = item.rqsCarAICardNo;
                VehicleRequestLicense.RQSCarCapacity = item.rqsCarCapacity;
                VehicleRequestLicense.RQSCarCardBackImg = item.rqsCarCardBackImg;
                VehicleRequestLicense.RQSCarCardBackImgFileType = item.rqsCarCardBackImgFileType;
                VehicleRequestLicense.RQSCarCategory = item.rqsCarCategory;
                VehicleRequestLicense.RQSCarCategoryTitle = item.rqsCarCategoryTitle;
                VehicleRequestLicense.RQSCarChassisNo = item.rqsCarChassisNo;
                VehicleRequestLicense.RQSCarColor = item.rqsCarColor;
                VehicleRequestLicense.RQSCarCommitmentGPSImg = item.rqsCarCommitmentGPSImg;
                VehicleRequestLicense.RQSCarCommitmentGPSImgFileType = item.rqsCarCommitmentGPSImgFileType;
                VehicleRequestLicense.RQSCarFuelPAN = item.rqsCarFuelPAN;
                VehicleRequestLicense.RQSCarFuelType = item.rqsCarFuelType;
                VehicleRequestLicense.RQSCarFuelTypeTitle = item.rqsCarFuelTypeTitle;
                VehicleRequestLicense.RQSCarGoodWorkDoneImg = item.rqsCarGoodWorkDoneImg;
                VehicleRequestLicense.RQSCarGoodWorkDoneImgFileType = item.rqsCarGoodWorkDoneImgFileType;
                VehicleRequestLicense.RQSCarHasAICard = item.rqsCarHasAICard;
                VehicleRequestLicense.RQSCarHasGPS = item.rqsCarHasGPS;
                VehicleRequestLicense.RQSCarInsuranceDate = item.rqsCarInsuranceDate;
                VehicleRequestLicense.RQSCarInsuranceImg = item.rqsCarInsuranceImg;
                VehicleRequestLicense.RQSCarInsuranceImgFileType = item.rqsCarInsuranceImgFileType;
                VehicleRequestLicense.RQSCarInsuranceNo = item.rqsCarInsuranceNo;
                VehicleRequestLicense.RQSCarMotorNo = item.rqsCarMotorNo;
                VehicleRequestLicense.RQSCarOwnershipIsDriver = item.rqsCarOwnershipIsDriver;
                VehicleRequestLicense.RQSCarProductDateType = item.rqsCarProductDateType;
                VehicleRequestLicense.RQSCarProductDateTypeTitle = item.rqsCarProductDateTypeTitle;
                VehicleRequestLicense.RQSCarProductDateYear = item.rqsCarProductDateYear;
                VehicleRequestLicense.RQSCarSystem = item.rqsCarSystem;
                VehicleRequestLicense.RQSCarTechnicalDiagnosisDate = item.rqsCarTechnicalDiagnosisDate;
                VehicleRequestLicense.RQSCarTechnicalDiagnosisImg = item.rqsCarTechnicalDiagnosisImg;
                VehicleRequestLicense.RQSCarTechnicalDiagnosisImgFileType = item.rqsCarTechnicalDiagnosisImgFileType;
                VehicleRequestLicense.RQSCarTechnicalDiagnosisNo = item.rqsCarTechnicalDiagnosisNo;
                VehicleRequestLicense.RQSCarTip = item.rqsCarTip;
                VehicleRequestLicense.RQSCarType = item.rqsCarType;
                VehicleRequestLicense.RQSCarUsage = item.rqsCarUsage;
                VehicleRequestLicense.RQSCarUsageTitle = item.rqsCarUsageTitle;
                VehicleRequestLicense.RQSCharacterNo = item.rqsCharacterNo;
                VehicleRequestLicense.RQSCompanyName = item.rqsCompanyName;
                VehicleRequestLicense.RQSCreationDate = item.rqsCreationDate;
                VehicleRequestLicense.RQSDegreeOfEducation = item.rqsDegreeOfEducation;
                VehicleRequestLicense.RQSDegreeOfEducationTitle = item.rqsDegreeOfEducationTitle;
                VehicleRequestLicense.RQSEmail = item.rqsEmail;
                VehicleRequestLicense.RQSEstablishedDateOfCompany = item.rqsEstablishedDateOfCompany;
                VehicleRequestLicense.RQSFatherName = item.rqsFatherName;
                // Reading .Value requires rqsFirstTwoNo to be present. A missing value throws
                // InvalidOperationException, which the final catch turns into a failed result.
                VehicleRequestLicense.RQSFirstTwoNo = (byte)(item.rqsFirstTwoNo.Value);
                VehicleRequestLicense.RQSFleetOwnershipType = item.rqsFleetOwnershipType;
                VehicleRequestLicense.RQSFleetOwnershipTypeTitle = item.rqsFleetOwnershipTypeTitle;
                VehicleRequestLicense.RQSFleetTypeId = item.rqsFleetTypeId;
                VehicleRequestLicense.RQSFleetTypeTitle = item.rqsFleetTypeTitle;
                VehicleRequestLicense.RQSFreeZoneCode = item.rqsFreeZoneCode;
                VehicleRequestLicense.RQSFreeZoneNo = item.rqsFreeZoneNo;
                VehicleRequestLicense.RQSFreeZoneTitle = item.rqsFreeZoneTitle;
                // Nullable casts keep a missing value as null instead of throwing, unlike the
                // .Value reads used for the plate parts.
                VehicleRequestLicense.RQSFreeZoneTwoDigit = item.rqsFreeZoneTwoDigit == null ? (int?)null : (int)(item.rqsFreeZoneTwoDigit);
                VehicleRequestLicense.RQSGender = item.rqsGender;
                VehicleRequestLicense.RQSGenderTitle = item.rqsGenderTitle;
                VehicleRequestLicense.RQSHealthStatus = item.rqsHealthStatus;
                VehicleRequestLicense.RQSHealthStatusTitle = item.rqsHealthStatusTitle;
                VehicleRequestLicense.RQSIRTwoNo = item.rqsIRTwoNo;
                VehicleRequestLicense.RQSIdentityNo = item.rqsIdentityNo;
                VehicleRequestLicense.RQSLastName = item.rqsLastName;
                VehicleRequestLicense.RQSMinicipalityId = item.rqsMinicipalityId;
                VehicleRequestLicense.RQSMinicipalityTitle = item.rqsMinicipalityTitle;
                VehicleRequestLicense.RQSMobileNo = item.rqsMobileNo;
                VehicleRequestLicense.RQSName = item.rqsName;
                VehicleRequestLicense.RQSNationalCode = item.rqsNationalCode;
                VehicleRequestLicense.RQSNationalCorporationCode = item.rqsNationalCorporationCode;
                VehicleRequestLicense.RQSOrganizationName = item.rqsOrganizationName;
                VehicleRequestLicense.RQSPersonImage = item.rqsPersonImage;
                VehicleRequestLicense.RQSPersonImageFileType = item.rqsPersonImageFileType;
                VehicleRequestLicense.RQSPlaceAddressStr = item.rqsPlaceAddressStr;
                VehicleRequestLicense.RQSPlaceCityStr = item.rqsPlaceCityStr;
                VehicleRequestLicense.RQSPlaceOfCompany = item.rqsPlaceOfCompany;
                VehicleRequestLicense.RQSPlaceOfIssue = item.rqsPlaceOfIssue;
                VehicleRequestLicense.RQSPlacePostalCode = item.rqsPlacePostalCode;
                VehicleRequestLicense.RQSPlaceProvinceStr = item.rqsPlaceProvinceStr;
                VehicleRequestLicense.RQSPlaceTownShipStr = item.rqsPlaceTownShipStr;
                VehicleRequestLicense.RQSProvinceId = item.rqsProvinceId;
                VehicleRequestLicense.RQSProvinceTitle = item.rqsProvinceTitle;
                VehicleRequestLicense.RQSRegisterDateOfCompany = item.rqsRegisterDateOfCompany;
                VehicleRequestLicense.RQSRequestType = item.rqsRequestType;
                VehicleRequestLicense.RQSSacrificialStatus = item.rqsSacrificialStatus;
                VehicleRequestLicense.RQSSacrificialStatusTitle = item.rqsSacrificialStatusTitle;
                VehicleRequestLicense.RQSSecondThreeNo = (int)(item.rqsSecondThreeNo.Value);
                VehicleRequestLicense.RQSSoldiershipStatusId = item.rqsSoldiershipStatusId;
                VehicleRequestLicense.RQSSoldiershipStatusTitle = item.rqsSoldiershipStatusTitle;
                VehicleRequestLicense.RQSStatus = item.rqsStatus == null ? (short?)null : (short)(item.rqsStatus);
                VehicleRequestLicense.RQSStatusTitle = item.rqsStatusTitle;
                VehicleRequestLicense.RQSTelNo = item.rqsTelNo;
                VehicleRequestLicense.RQSTrackingCode = item.rqsTrackingCode;
                VehicleRequestLicense.RQSVIN = item.rqsVIN;
                VehicleRequestLicense.CarTypeId = item.CarTypeId;
                // The stored PlateNo uses the same concatenation as PlateNo and PlateNo2, so all
                // three always agree for a given record.
                VehicleRequestLicense.PlateNo = System.Convert.ToInt32(item.rqsFirstTwoNo.ToString() + item.rqsCharacterNo.Value.ToString("00") + item.rqsSecondThreeNo.ToString() + item.rqsIRTwoNo.ToString());
                VehicleRequestLicense.TotalCount = item.TotalCount;
                VehicleRequestLicense.VehicleTypeId = item.VehicleTypeId;

                //88/1/16 - این دو فیلد جزو کلاس ManageRequestService.LMS_RequestLicense بوده و در سایت قبلی نیز نبوده است
                VehicleRequestLicense.rqsCarCardImg = item.rqsCarCardImg;
                VehicleRequestLicense.rqsCarCardImgFileType = item.rqsCarCardImgFileType;

                VehicleRequestLicense.RequestInqueryStatusTitle = item.RequestInquiryStatusTitle;
                //ثبت نام اس ام اس کاربر در فیلد نام کاربری درخواست کننده
                VehicleRequestLicense.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
              
                VehicleRequestLicense.RQSCarHasGPS = item.rqsCarHasGPS;

                // Links the row to the matched local user's name, or null when the ownership
                // lookup found no one.
                VehicleRequestLicense.RequestByUser = user != null ? user.UserName : null;

                // Stores the errors as a JSON string array, for example ["..."], or null when
                // there are none, so a clean import clears errors left by an earlier one.
                VehicleRequestLicense.ImportErrors = Errors.Count > 0 ? JsonConvert.SerializeObject(Errors) : null ;

               
                // Only new rows are added. An existing row is already tracked by Db, so
                // SaveChanges writes its updated fields without an Add.
                if (!OldItem)
                {
                    Db.VehicleRequestLicense.Add(VehicleRequestLicense);
                }

                // The save happens before the Shahkar and company-registry calls. A failure in
                // those later steps still leaves this row stored.
                Db.SaveChanges();

                // رکورد بروزرسانی یا جدید در جدول نهایی  اصلی برای ثبت نام در سیستم نماد

                var vverificationmodel = new UserRegistrationModel();
                // The registration model starts from the saved row instead of the raw service
                // item, so both result shapes describe what was stored.
                vverificationmodel.FleetOwnershipTypeId = (int?)(VehicleRequestLicense.RQSFleetOwnershipType);
                vverificationmodel.TrackingCode = param.TrackingCode;
                vverificationmodel.UserName = user != null ? user.UserName : null;

                switch (VehicleRequestLicense.RQSFleetOwnershipType)
                {
                    case (byte)FleetOwnershipType.Sharkatega:
                        vverificationmodel.Name = VehicleRequestLicense.RQSName;
                        vverificationmodel.Family = VehicleRequestLicense.RQSLastName;
                        vverificationmodel.FullName = VehicleRequestLicense.RQSName + " " + VehicleRequestLicense.RQSLastName;
                        vverificationmodel.BirthDate = VehicleRequestLicense.RQSBirthDay;
                        vverificationmodel.FatherName = VehicleRequestLicense.RQSFatherName;
                        vverificationmodel.Address = VehicleRequestLicense.RQSPlaceAddressStr;
                        vverificationmodel.IsPersonalUser = true;
                        //ثبت نام موبایل ، در مدل کاربر شاخه شهروندی فقط نام و کد ملی فراخوانده می شود لذا موبایل هم ثبت می شود
                        vverificationmodel.NationalCode = VehicleRequestLicense.RQSNationalCode;
                        // Adds a leading zero to the stored mobile number. A stored 9121234567
                        // becomes "09121234567", the form sent to Shahkar below.
                        vverificationmodel.MobileNumber = '0' + VehicleRequestLicense.RQSMobileNo.ToString();
                        vverificationmodel.Password = VehicleRequestLicense.RQSNationalCode;

                        // The Shahkar check runs only when validateData is set. Its outcome marks
                        // the model but never turns the overall result into a failure.
                        if (validateData)
                        {
                            // The same zero-prefixed number and the national code are sent, so the
                            // check covers exactly what will be registered.
                            ServiceResult Result_gsb_mobileShahkar = await GsbProxyService.Shahkar_MobileValidationAsync('0' + VehicleRequestLicense.RQSMobileNo.ToString(), VehicleRequestLicense.RQSNationalCode, true);
                            //ابتدا اگر خطای در سیستم رخ دهد بدون اینکه تاثیری داشته باشد از فرایند ثبت خطا می سازیم
                            if (!Result_gsb_mobileShahkar.IsSuccessful && Result_gsb_mobileShahkar.Message.Contains("خطا"))
                            {
                                // An unsuccessful reply whose message contains "خطا" is treated as
                                // a service outage, not as a mismatch between mobile and national
                                // code.
                                vverificationmodel.HasError = true;
                                vverificationmodel.ErrorMessage = "به علت اختلال در سرویس شاهکار ، بررسی شماره موبایل صورت نگرفت";
                            }
                            else if (!Result_gsb_mobileShahkar.IsSuccessful)
                            {
                                vverificationmodel.HasError = true;
                                vverificationmodel.ErrorMessage = "شماره موبایل با کد ملی تطابق ندارد";
                            }
                        }
                        break;


                    case (byte)FleetOwnershipType.Dolati:
                    case (byte)FleetOwnershipType.Siat:
                    case (byte)FleetOwnershipType.Shahrdari_Dehyari:


                        vverificationmodel.ManagerName = VehicleRequestLicense.RQSName + " " + VehicleRequestLicense.RQSLastName;
                        vverificationmodel.ManagerBirthDate = VehicleRequestLicense.RQSBirthDay;
                        vverificationmodel.Address = VehicleRequestLicense.RQSPlaceAddressStr;
                        vverificationmodel.ManagerNationalCode = VehicleRequestLicense.RQSNationalCode;
                        vverificationmodel.IsPersonalUser = false;
                        
                        //ثبت نام موبایل ، در مدل کاربر شاخه شهروندی فقط نام و کد ملی فراخوانده می شود لذا موبایل هم ثبت می شود
                        vverificationmodel.MobileNumber = '0' + VehicleRequestLicense.RQSMobileNo.ToString();
                      
                        // A blank corporate id on the record falls back to the caller's
                        // NationalId, so the registration still has an identifier.
                        vverificationmodel.NationalId = StringExtensions.IsNullOrEmptyOrWhiteSpace(VehicleRequestLicense.RQSNationalCorporationCode) ? param.NationalId : VehicleRequestLicense.RQSNationalCorporationCode;
                         vverificationmodel.FullName = StringExtensions.IsNullOrEmptyOrWhiteSpace(VehicleRequestLicense.RQSOrganizationName) ? VehicleRequestLicense.RQSCompanyName : VehicleRequestLicense.RQSOrganizationName;
                        // The password is taken from the national id at this point. If the
                        // registry lookup below replaces NationalId, the password keeps this
                        // earlier value.
                        vverificationmodel.Password = vverificationmodel.NationalId;
                        vverificationmodel.IsValidateNationalCodeNeeded = false;
                        vverificationmodel.IsValidateCellPhoneNeeded = false;
                        vverificationmodel.IsActive = true;
                        vverificationmodel.IsValidateNationalCodeNeeded = false;
                        vverificationmodel.IsValidateCellPhoneNeeded = false;
                        // Zero marks that no local user matched the corporate id.
                        vverificationmodel.LocalUserId = user != null ? user.UserId : 0;

                        vverificationmodel.RequestedBy_OfficeUsername = param.RequestedBy_OfficeUsername;
                        // Writes the chosen national id back into the caller's parameter object,
                        // so the caller sees the value actually used.
                        param.NationalId = vverificationmodel.NationalId;


                        //پیدا کردن مشخصات شخص حقوقی از ثبت شرکتها

                        if (SystemSettings.DbSettingItems.GSB_SabtSherkat_IsActive && validateData && !StringExtensions.IsNullOrEmptyOrWhiteSpace(vverificationmodel.NationalId))
                        {
                            // The registry is queried only when the setting is active, validation
                            // was requested and there is a non-blank id to query.
                            ServiceResult Result2 = await GsbProxyService.SabtSherkat_CompanyInfoAsync(vverificationmodel.NationalId, true);
                            if (!Result2.IsSuccessful)
                            {
                                vverificationmodel.HasError = true;
                                vverificationmodel.ErrorMessage = "خطا در دریافت اطلاعات شخص حقوقی";
                                // This break leaves the whole switch, so FullName and NationalId
                                // keep the values set from the stored record.
                                break;
                            }

                            // ReturnValue is expected to hold the registry reply as JSON text,
                            // which is deserialised into EstelamSabtSherkatModel.
                            EstelamSabtSherkatModel ResultData = JsonConvert.DeserializeObject<EstelamSabtSherkatModel>(Result2.ReturnValue.ToString());

                            // There is no break here, unlike the failed call above, so the error
                            // is recorded and FullName and NationalId are still replaced from the
                            // response below.
                            if (!ResultData.successful)
                            {
                                vverificationmodel.HasError = true;
                                vverificationmodel.ErrorMessage = "خطای دریافت اطلاعات از ثبت اسناد کشور . مجدد اقدام نمایید ";

                            }

                            // The registry's name and national code override the ones taken from
                            // the stored record.
                            vverificationmodel.FullName = ResultData.name;
                            vverificationmodel.NationalId = ResultData.nationalCode;
                        }
                        break;
                }


                // This mode returns an extended model. It copies the registration fields and adds
                // plate, VIN, licence category, request type and the local row id.
                if (isJustTrackingCode)
                {
                    // MapAndClone produces a separate details object, so the changes below do not
                    // touch vverificationmodel.
                    var vverificationmodelDetails = vverificationmodel.MapAndClone<UserRegistrationWithUtcmsDetailsModel>();
                    vverificationmodelDetails.PlateNo = PlateNo;
                    vverificationmodelDetails.VIN = VehicleRequestLicense.RQSVIN;
                    vverificationmodelDetails.MisPlate = PlateNo.Plate2HumanRead();
                    vverificationmodelDetails.LicenseCategotyTitle = VehicleRequestLicense.RQSCarCategoryTitle;
                    // Reading .Value requires a request type on the record. If it is missing, the
                    // final catch returns a failure.
                    vverificationmodelDetails.UtcmsRequestType = (int)(VehicleRequestLicense.RQSRequestType.Value);
                    // Read after SaveChanges, so for a newly inserted row it holds whatever the
                    // save assigned.
                    vverificationmodelDetails.UtcmsRequestId = VehicleRequestLicense.UtcmsVehicleRequestLicenseId;

                    // Without validation, FullName is replaced by a display value chosen per
                    // ownership type. The model then no longer shows a name that no outside lookup
                    // confirmed.
                    if (!validateData)
                    {
                        // نام ظاهری استعلام وارد نمی شود

                        switch (VehicleRequestLicense.RQSFleetOwnershipType)
                        {
                            case (byte)FleetOwnershipType.Sharkatega: // شرکتی
                                ((UserRegistrationModel)vverificationmodelDetails).FullName = VehicleRequestLicense.RQSName + " " + VehicleRequestLicense.RQSLastName;
                                break;
                            case (byte)FleetOwnershipType.Dolati:     // دولتی    

                                ((UserRegistrationModel)vverificationmodelDetails).FullName = "حقوقی دولتی";
                                break;

                            case (byte)FleetOwnershipType.Shahrdari_Dehyari:     // شهرداری 


                                ((UserRegistrationModel)vverificationmodelDetails).FullName = "شهرداریها و دهیاریها";
                                break;
                            case (byte)FleetOwnershipType.Siat:


                                ((UserRegistrationModel)vverificationmodelDetails).FullName = VehicleRequestLicense.RQSCompanyName;
                                break;
                        }
                    }

                    // The ServiceResult's return value is the details model here, and the base
                    // UserRegistrationModel on the path below.
                    return  ServiceResult.GetSuccessful("Ok", vverificationmodelDetails);
                }

                // Also returned when HasError is set. Callers must check the model's own error
                // fields, not only IsSuccessful.
                return ServiceResult.GetSuccessful("Ok", vverificationmodel);


            }
            catch (EndpointNotFoundException e)
            {

                // Raised when the UTCMS endpoint cannot be reached at all. This catch comes before
                // the general one, so the caller gets a distinct connection message.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS", e.Message);

            }
            catch (FaultException e1)
            {
                // Raised when the service was reached but answered with a fault. It is reported
                // separately from a connection failure.
                return ServiceResult.GetUnSuccessful(
                    "(خطای داخلی سرویس های UTCMS) ارتباط با سرویسهای UTCMS برقرار شد ولی پاسخی دریافت نشد ",
                    e1.Message);
            }
            catch (Exception ex)
            {

                // Any other exception, including conversion, database and outside-validation
                // failures, is returned with only its message, and nothing is rethrown.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

       
    }
}
