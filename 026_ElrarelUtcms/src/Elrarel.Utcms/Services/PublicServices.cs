/*
 * Looks up a driver's license and request state by national code through the public internet
 * service and merges the reply with local LMS data. One static client is shared across calls and
 * passes through FaultedClients.Renew on every access. License fields are copied only for status
 * ids 5 to 8, and request fields only for request status ids 2, 3, 4 and 11. When the record's
 * code mapper equals the configured one, LmsManager lookups by tracking code refine the result
 * before the titles and cities are filled.
 */
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.PublicService;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace Elrarel.Utcms.Services
{
    public static class PublicServices
    {

        static string username = SystemSettings.UTCMS_UserName;
        static string password = SystemSettings.UTCMS_Password;

        static InternetPublicServiceClient requestServiceInstance = new InternetPublicServiceClient();
        /// <summary>
        /// The cached field is passed by ref together with a factory, which lets Renew store a new
        /// client in requestServiceInstance.
        /// </summary>
        static InternetPublicServiceClient requestService => FaultedClients.Renew(ref requestServiceInstance, () => new InternetPublicServiceClient());

        public static async Task<LicenseInquiryResult> InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(string nationalCode)
        {
            var db = DbInstance;

            LicenseInquiryResult result = new LicenseInquiryResult();

            var r = await requestService.InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, nationalCode);

            // No records means a failed inquiry with license status 0 and no message.
            if (r.ObjList == null || !r.ObjList.Any())
            {
                result.IsSucceed = false;
                result.LicenseStatus = 0;
                return result;
            }

            // A null first record keeps the service message as the reject description and returns
            // without setting IsSucceed.
            if (r.ObjList[0] == null)
            {
                result.RequestRejectDescription = r.ResultMessage;
                return result;
            }

            var inqResult = r.ObjList[0];

            result.IsSucceed = true;

            switch (inqResult.StatusId)
            {
                case 5:
                case 6:
                case 7:
                case 8:
                    result.ExpireDate = inqResult.ExpirDate;
                    result.ExpireDateShamsi = inqResult.ExpirDate == null ? "" : inqResult.ExpirDate.ToShamsiShortDateString();
                    result.HasLicense = true;
                    result.LicenseId = inqResult.LicenseId == null ? 0 : (int)inqResult.LicenseId.Value;
                    // A fixed placeholder, replaced below only when the local license lookup finds
                    // a match.
                    result.LicenseNumber = "نامشخص";
                    result.LicenseStatus = (int)inqResult.StatusId.Value;
                    result.IsActive = inqResult.IsActive.GetValueOrDefault();
                    result.ElrarelLicenseStatus = result.LicenseStatus.UtcmsToElrarelLicenseStatusMap();
                    // The record carries a single CodeMapper and TrackingCode, and they are taken
                    // as the license's only when the request and license status ids match.
                    if (inqResult.rqsStatusId == inqResult.StatusId)
                    {
                        result.LicenseCodeMapper = inqResult.CodeMapper;
                        result.LicenseTrackingCode = (inqResult.TrackingCode.Value).ToString();
                    }
                    break;
            }

            switch (inqResult.rqsStatusId)
            {
                case 2:
                case 3:
                case 4:
                case 11:
                    // A request status outside these four leaves the request status, mapper and
                    // tracking code unset.
                    result.RequestStatus = (int)inqResult.rqsStatusId.Value;
                    result.RequestCodeMapper = inqResult.CodeMapper;
                    result.RequestTrackingCode = (inqResult.TrackingCode.Value).ToString();
                    break;
            }

            int[] validLicStatuses = new int[] { 5, 6, 7, 8 };
            int[] activeLicStatuses = new int[] { 5, 6 };
            int[] UnKnownLicStatusesForMigrate = new int[] { 7, 8 };
            int[] validReqStatuses = new int[] { 2, 3, 4, 11 };

            if (inqResult.CodeMapper == SystemSettings.UTCMS_CodeMapper)
            {
                if (inqResult.StatusId.HasValue && validLicStatuses.Contains((int)inqResult.StatusId.Value))
                {
                    var licResult = await LmsManager.GetDriverLicenseByTrackingCodeAsync(inqResult.TrackingCode.ToString());

                    if (licResult.Count > 0)
                    {
                        result.LicenseNumber = licResult[0].LicenseNumber;
                        result.LicenseCodeMapper = inqResult.CodeMapper;
                        result.LicenseTrackingCode = licResult[0].TrackingCode.Value.ToString();
                    }
                }

                if (inqResult.rqsStatusId.HasValue && validReqStatuses.Contains((int)inqResult.rqsStatusId.Value))
                {
                    var reqResult = await LmsManager.GetDriverRequestByTrackingCodeAsync(inqResult.TrackingCode.ToString());

                    if (reqResult != null)
                    {
                        // The expert description is kept only for request status 4; for 2, 3 and
                        // 11 it is cleared to an empty string.
                        result.RequestRejectDescription = inqResult.rqsStatusId.Value == 4 ? reqResult.ExpertDescription : "";
                        result.RequestType = (int)reqResult.RequestType;
                    }
                }
            }

            // Reached on every path past the record checks, including when neither switch matched.
            // In that case the titles and cities are looked up from whatever values the result
            // still holds.
            result.LicenseStatusTitle = LmsServices.RetUtmsLicenseStatus(result.LicenseStatus);
            result.RequestStatusTitle = LmsServices.RetUtmsLicenseStatus(result.RequestStatus);
            result.LicenseCity = LmsServices.RetUtmsCodeMapperProvinceCity(result.LicenseCodeMapper);
            result.RequestCity = LmsServices.RetUtmsCodeMapperProvinceCity(result.RequestCodeMapper);
            result.RequestTypeTitle = LmsServices.RetUtmsRequestType(result.RequestType);

            return result;

        }

        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }

    }
}
