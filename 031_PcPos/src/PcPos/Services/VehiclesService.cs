/*
 * Gathers vehicle-license data for the PC POS endpoints by combining UTCMS inquiries from
 * OthServices, license and request records from LmsServices and LmsManager, and the local Users
 * and CarCategories tables. GetLicensingInfoAsync builds a LicenseInquiryImportAndResultModel from
 * an inquiry by plate and VIN. GetRequestStatusAsync runs a plate inquiry and a request-details
 * lookup, then calls GetLicensingInfoAsync and returns all three results together. The import
 * method registers the requesting user first and imports the vehicle request only when
 * registration reports no failure.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Users.Models;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static Elrarel.Web.Share.Const;
using static Elrarel.Web.Share.SystemSettings;

namespace Elrarel.Web.PcPos.Services
{
    public class VehiclesService
    {
        /// <summary>
        /// Each read of this property constructs a new ElrarelEntities context, so every method
        /// that reads it works on its own context.
        /// </summary>
        static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<string> GetCarCategoryByIdAsync(int id)
        {
            var db = DbInstance;
            // An id with no matching category yields a fixed Persian fallback title instead of
            // null.
            var result = db.CarCategories.FirstOrDefault(p => p.CarCategoryId == id);
            return result == null ? "ناشناخته" : result.Title;
        }
        public static async Task<ServiceResult> GetLicensingInfoAsync(string vin, string plateNo)
        {
            var result = new LicenseInquiryImportAndResultModel();
            var nationalCode = "";
            var nationalId = "";
            var db = DbInstance;
            int[] validLicStatuses = { 5, 6, 7, 8 };
            int[] activeLicStatuses = { 5, 6 };
            int[] UnKnownLicStatusesForMigrate = { 7, 8 };
            int[] validReqStatuses = { 2, 3, 4 };
           
            // One inquiry by plate and VIN feeds both branches below. Each branch runs only when
            // its code mapper is present and equals the configured UTCMS code mapper.
            var othResult = await OthServices.GetLicenseStatusByPlateVinNoAsync(plateNo, vin);
            if (!othResult.LicenseCodeMapper.IsNullOrEmptyOrWhiteSpace()
                && othResult.LicenseCodeMapper == SystemSettings.UTCMS_CodeMapper)
            {
                // All licenses for the request tracking code are fetched, and the last one in the
                // list is used. For example, with three licenses lastLicId is 2.
                var lic = await LmsServices.GetLicenseByTrackingCodeAsync(othResult.RequestTrackingCode, false);
                if (lic.Count > 0)
                {
                    var lastLicId = lic.Count - 1;
                    nationalCode = lic.LastOrDefault().NationalCode;
                    // Only this branch sets nationalId, from the company national code, and it
                    // later takes priority in the user lookup.
                    nationalId = lic.LastOrDefault().CompanyNationalCode;
                    result.TrackingCode = othResult.RequestTrackingCode;
                    result.NationalCode = lic[lastLicId].NationalCode;
                    result.State = othResult.RequestTypeTitle;
                    result.FleetOwnershipTypeId = lic[lastLicId].FleetOwnershipTypeId.ToInt32();
                    result.FleetOwnershipType = lic[lastLicId].FleetOwnershipTypeTitle;
                    result.CarCategory = lic[lastLicId].CarCategoryTitle;
                    result.FleetTypeTitle = lic[lastLicId].FleetOwnershipTypeTitle;
                    result.NavyControlTitle = lic[lastLicId].UsageTypeTitle;
                }
            }
         
            // Runs after the license branch, so when both mappers match, the request's
            // TrackingCode, NationalCode, FleetOwnershipTypeId and titles overwrite those taken
            // from the license.
            if (!othResult.RequestCodeMapper.IsNullOrEmptyOrWhiteSpace() && othResult.RequestCodeMapper == SystemSettings.UTCMS_CodeMapper)
            {
                var req = await LmsServices.GetRequestLicenseByTrackingCodeAsync(othResult.RequestTrackingCode);
                if (req.Count > 0)
                {
                    var lastReqId = req.Count - 1;
                    nationalCode = req[lastReqId].rqsNationalCode;
                    result.TrackingCode = othResult.RequestTrackingCode;
                    result.NationalCode = req[lastReqId].rqsNationalCode;
                    result.State = othResult.RequestTypeTitle;
                    result.FleetOwnershipTypeId = req[lastReqId].rqsFleetOwnershipType.ToInt32();
                    // IsNewLicense is set only here, from whether the request type is NewLicense.
                    result.IsNewLicense = req[lastReqId].rqsRequestType == (int)VehicleRequestTypes.NewLicense;
                    result.FleetOwnershipType = req[lastReqId].rqsFleetOwnershipTypeTitle;
                    result.CarCategory = req[lastReqId].rqsCarCategoryTitle;
                    result.FleetTypeTitle = req[lastReqId].rqsFleetOwnershipTypeTitle;
                    result.NavyControlTitle = req[lastReqId].rqsCarUsageTitle;
                    // Private owners get first and last name joined by a space. The three
                    // organizational types use the organization name, or the company name when
                    // that is blank, plus the corporation code. Any other type leaves FullName as
                    // it was.
                    switch (result.FleetOwnershipTypeId)
                    {
                        case (int)OwnershipTypes.Private:
                            result.FullName = $"{req[lastReqId].rqsName} {req[lastReqId].rqsLastName}";
                            break;
                        case (int)OwnershipTypes.GovPublic:
                        case (int)OwnershipTypes.NonGovPublic:
                        case (int)OwnershipTypes.Body:
                            result.FullName = req[lastReqId].rqsOrganizationName.IsNullOrEmptyOrWhiteSpace() ? req[lastReqId].rqsCompanyName : req[lastReqId].rqsOrganizationName;
                            result.NationalId = req[lastReqId].rqsNationalCorporationCode;
                            break;
                    }
                }
            }
            // AsNoTracking reads users without change tracking, since the entities are only copied
            // into the result.
            var q = db.Users.AsNoTracking().AsQueryable();
            var selectedUser = new DAL.Users();
            // A non-blank company national id takes priority over the personal national code when
            // choosing the user.
            if (!nationalId.IsNullOrEmptyOrWhiteSpace())
                selectedUser = q.FirstOrDefault(p => nationalId == p.NationalId);
            else if (!nationalCode.IsNullOrEmptyOrWhiteSpace())
                selectedUser = q.FirstOrDefault(p => nationalCode == p.NationalCode);

            // When a user is found, its names and codes replace those from the inquiry, with null
            // fields shown as a fixed Persian placeholder. A null from FirstOrDefault leaves the
            // inquiry values in place.
            if (selectedUser != null)
            {
                result.UserName = selectedUser.UserName ?? "نامشخص";
                result.FullName = selectedUser.FullName ?? "نامشخص";
                result.NationalId = selectedUser.NationalId ?? "نامشخص";
                result.NationalCode = selectedUser.NationalCode ?? "نامشخص";
            }
            // The raw inquiry is attached, and the call reports success even when neither branch
            // ran.
            result.UtcmsInquiryResult = othResult;
            return ServiceResult.GetSuccessful(MESSAGE_SUCCESS, result);

        }

        public static async Task<ServiceResult> GetRequestStatusAsync(string vin, string plateNo)
        {
            try
            {
                var lastStateText = "";
                var requestSate = "";
                var othTC = "";

                string requestedBy_OfficeUsername = "";
                // The office user name is the caller's own user name for an office manager.
                // Otherwise it is their office user name when one is set, and otherwise it stays
                // empty.
                if (Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.SecurityGroupId == (int)UserSecurityGroups.OfficeManager)
                {
                    requestedBy_OfficeUsername = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.UserName;
                }
                else if (!Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername.IsNullOrEmptyOrWhiteSpace())
                {
                    requestedBy_OfficeUsername = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo.OfficeUsername;
                }

                var resultUtcmsInquiry = await OthServices.GetLicenseStatusByPlateNoAsync(plateNo);
                // A failed plate inquiry stops here with a not-found message, before any details
                // lookup.
                if (!resultUtcmsInquiry.IsSucceed)
                {
                    return ServiceResult.GetUnSuccessful("اطلاعاتی یافت نشد");
                }


                string state = LmsServices.RetUtmsLicenseStatus(resultUtcmsInquiry.LicenseStatus)
                 + (!resultUtcmsInquiry.ExpireDateShamsi.IsNullOrEmptyOrWhiteSpace() ? $" - {resultUtcmsInquiry.ExpireDateShamsi}" : "");
                // Builds one text from the license status with its Shamsi expiry date and another
                // from the request status; both are joined into param.State below.
                lastStateText = "پروانه قبلی : " + LmsServices.RetUtmsLicenseStatus(resultUtcmsInquiry.LicenseStatus) + " " + resultUtcmsInquiry.ExpireDateShamsi;
                requestSate = "درخواست جدید : " + LmsServices.RetUtmsLicenseStatus(resultUtcmsInquiry.RequestStatus);
                othTC = resultUtcmsInquiry.RequestTrackingCode;

                // PlateNo is parsed back to an integer with ToInt32. The inquiry tracking code and
                // the office user name go into the details request.
                LicenseInquiryImportAndResultModel param = new LicenseInquiryImportAndResultModel()
                {
                    TrackingCode = othTC,
                    PlateNo = plateNo.ToInt32(),
                    Vin = vin,
                    RequestedBy_OfficeUsername = requestedBy_OfficeUsername
                };


                // The trailing flags are passed as they stand. A failed details lookup is returned
                // with its own message.
                var result = await LmsManager.VehicleRequestLicenseDetailsAsync(param, true, false, false);

                if (!result.IsSuccessful)
                {
                    return ServiceResult.GetUnSuccessful(result.Message);
                }

                // The as cast yields null for any other return type. The next line then throws,
                // and the catch turns that into an unsuccessful result.
                UserRegistrationModel info = result.ReturnValue as UserRegistrationModel;


                param.NationalCode = info.NationalCode;
                param.NationalId = info.NationalId;

                param.State = $"{lastStateText} - {requestSate}";
                // FleetOwnershipTypeId.Value throws when the id is null, which also ends in the
                // catch.
                param.FleetOwnershipType = retFleetOwnershipType(info.FleetOwnershipTypeId.Value);

                // Runs a second inquiry, by plate and VIN, and returns its ServiceResult alongside
                // param and info in one anonymous object.
                var lInfo = await GetLicensingInfoAsync(vin, plateNo);
                return ServiceResult.GetSuccessful("ok", new { param, info, lInfo });


            }
            catch (Exception ex)
            {
                // Any exception in the steps above is reported as an unsuccessful result carrying
                // the exception message.
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        /// <summary>
        /// Maps ownership type ids 1 to 4 to fixed Persian labels. Any other id, such as 0 or 5,
        /// gets the fallback label.
        /// </summary>
        private static string retFleetOwnershipType(int i)
        {
            switch (i)
            {
                case 1:
                    return "حقیقی";
                case 2:
                    return "حقوقی دولتی";
                case 3:
                    return "حقوقی خصوصی";
                case 4:
                    return "شهرداری";
                default:
                    return "نامشخص";
            }
        }
        public static async Task<ServiceResult> ImportVehiclRequestLicenseFromDbWithUserRegistrationAsync(UserRegistrationModel param)
        {
            // A non-null result signals a failed user registration and is returned unchanged; null
            // means the import may proceed.
            var registrationFailure = await UsersInfoService.RegisterRequestingUserAsync(param);
            if (registrationFailure != null)
            {
                return registrationFailure;
            }
            // MapAndClone copies the registration model into a license inquiry model for the
            // import call, which receives two true flags.
            var paramImportVehicleFromDB = param.MapAndClone<LicenseInquiryImportAndResultModel>();
            return await LmsManager.ImportVehicleRequestLicenseFromDBAsync(paramImportVehicleFromDB, true, true);
        }
    }
}
