/*
 * Queries the remote license service for a vehicle's license and request status and turns the
 * reply into a LicenseInquiryResult. The plate-based methods split a plate string into four
 * numeric parts, call the service client with the static credentials, copy the first returned
 * record into the result, and then fill the mapped-status, title and city fields through
 * LmsServices lookups. The licensing-id method loads a stored plate and VIN and delegates to the
 * VIN inquiry. The tracking-code method skips the remote service and uses LmsServices request data
 * instead. A ResultCode of 0 counts as success, and any other code becomes a failed result
 * carrying the service message.
 */
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Models;
using Elrarel.Utcms.OTHService;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Linq;
using System.Threading.Tasks;
namespace Elrarel.Utcms.Services
{
    public class OthServices
    {

        /// <summary>
        /// Read from SystemSettings once, when the class is first used, and then sent as the
        /// credentials on every service call.
        /// </summary>
        static string user = SystemSettings.UTCMS_UserName;
        static string pass = SystemSettings.UTCMS_Password;

        /// <summary>
        /// Each access creates a new context; only the licensing-id lookup uses it here.
        /// </summary>
        static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }
        /// <summary>
        /// بازرسی وضعیت گواهینامه حمل و نقل با پلاک خودرو
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        public static async Task<LicenseInquiryResult> GetLicenseStatusByPlateNoAsync(string plateNo)
        {
            OTHServiceClient otc = new OTHServiceClient();

            // The plate string is read by position: characters 0–1, 2–3, 4–6, and everything from
            // index 7. For "120345678" this gives firstNo 12, charNo 3, threeNo 456 and irNo 78. A
            // string shorter than eight characters, a non-digit, or a part outside the byte or
            // short range makes Substring or Convert throw, and this method does not catch it.
            byte firstNo = Convert.ToByte(plateNo.Substring(0, 2));
            byte charNo = Convert.ToByte(plateNo.Substring(2, 2));
            short threeNo = Convert.ToInt16(plateNo.Substring(4, 3));
            byte irNo = Convert.ToByte(plateNo.Substring(7));

            #region GetLicenseStatus
            // The plate parts are passed in the order irNo, firstNo, charNo, threeNo, which is not
            // the order they were parsed in.
            var result =await  otc.OTH_GetLicenseStatusAsync(user, pass, false,null,null,null, irNo, firstNo, charNo, threeNo);

            if (result.ResultCode == 0)
            {
                // Only the first record of ObjList is used; any further records are ignored.
                if (result.ObjList != null && result.ObjList.Any())
                {
                    // Nullable reply fields are collapsed here. A missing status or type becomes
                    // 0, and a blank mapper or missing tracking code becomes an empty string, so
                    // the lookups below never receive null from these fields.
                    var licResult = new LicenseInquiryResult
                    {
                        IsSucceed = true,
                        ExpireDate = result.ObjList[0].ExpireDate,
                        ExpireDateShamsi = result.ObjList[0].ExpireDateShamsi,
                        HasLicense = result.ObjList[0].HasLicense,
                        LicenseId = result.ObjList[0].LicenseID,
                        LicenseNumber = result.ObjList[0].LicenseNumber,
                        LicenseStatus = result.ObjList[0].LicenseStatus == null ? 0 : result.ObjList[0].LicenseStatus.Value,
                        LicenseCodeMapper = result.ObjList[0].LicenseCodeMapper.IsNullOrEmptyOrWhiteSpace() ? "" : result.ObjList[0].LicenseCodeMapper,
                        RequestCodeMapper = result.ObjList[0].RequestCodeMapper.IsNullOrEmptyOrWhiteSpace() ? "" : result.ObjList[0].RequestCodeMapper,
                        PlateNo = plateNo,
                        MISPlateNo = plateNo.Plate2HumanRead(),
                        RequestStatus = result.ObjList[0].ReuquestStatus != null ? Convert.ToInt32(result.ObjList[0].ReuquestStatus) : 0,
                        RequestType = result.ObjList[0].RequestType == null ? 0 : Convert.ToInt32(result.ObjList[0].RequestType.Value),
                        LicenseTrackingCode = result.ObjList[0].LicenseTrackingCode == null ? "" : result.ObjList[0].LicenseTrackingCode.ToString(),
                        RequestTrackingCode = result.ObjList[0].RequestTrackingCode == null ? "" : result.ObjList[0].RequestTrackingCode.ToString()
                    };

                    // These fields are set after the object is built because they read the
                    // normalised values assigned above.
                    licResult.ElrarelLicenseStatus = licResult.LicenseStatus.UtcmsToElrarelLicenseStatusMap();
                    licResult.LicenseStatusTitle = LmsServices.RetUtmsLicenseStatus(licResult.LicenseStatus);
                    licResult.RequestStatusTitle = LmsServices.RetUtmsLicenseStatus(licResult.RequestStatus);
                    licResult.LicenseCity = LmsServices.RetUtmsCodeMapperProvinceCity(licResult.LicenseCodeMapper);
                    licResult.RequestCity = LmsServices.RetUtmsCodeMapperProvinceCity(licResult.RequestCodeMapper);
                    licResult.RequestTypeTitle = LmsServices.RetUtmsRequestType(licResult.RequestType);

                    return licResult;
                }

                // A successful call with no records means the plate has no license rather than a
                // failed call; the plate fields stay unset on this path.
                return new LicenseInquiryResult { IsSucceed = true, HasLicense = false, RequestStatus = 0 };
            }


            #endregion

            return new LicenseInquiryResult { IsSucceed = false, ServiceExceptionMessage = result.ResultMessage };
        }


        /// <summary>
        /// بازرسی گواهینامه حمل و نقل با پلاک خودرو همرا با شماره شسی
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="vin"></param>
        /// <returns></returns>
        public static async Task<LicenseInquiryResult> GetLicenseStatusByPlateVinNoAsync(string plateNo, string vin)
        {
            var result = new LicenseInquiryResult();

            // Unlike the plate-only inquiry, both parsing and the service call sit inside a try
            // block. A malformed plate or a transport error therefore comes back as a failed
            // result whose message starts with "UTCMS : ".
            try
            {
                OTHServiceClient otc = new OTHServiceClient();

                byte firstNo = Convert.ToByte(plateNo.Substring(0, 2));
                byte charNo = Convert.ToByte(plateNo.Substring(2, 2));
                short threeNo = Convert.ToInt16(plateNo.Substring(4, 3));
                byte irNo = Convert.ToByte(plateNo.Substring(7));



                SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1 response = await otc.OTH_GetLicenseStatusByVinAsync(user, pass, false, null, null, null, irNo, firstNo, charNo, threeNo, vin);


                if (response.ResultCode == 0)
                {
                    if (response.Obj != null)
                    {
                        var resp = response.Obj;

                        result.IsSucceed = true;
                        result.ExpireDate = resp.ExpireDate;
                        result.ExpireDateShamsi = resp.ExpireDateShamsi;
                        // The VIN reply may carry no HasLicense value, and that case counts as no
                        // license.
                        result.HasLicense = resp.HasLicense == null ? false : resp.HasLicense.Value;
                        // The license id is always 0 on this path.
                        result.LicenseId = 0;
                        result.LicenseNumber = resp.LicenseNumber;
                        result.LicenseStatus = resp.LicenseStatus == null ? 0 : resp.LicenseStatus.Value;
                        result.LicenseCodeMapper = resp.LicenseCodeMapper.IsNullOrEmptyOrWhiteSpace() ? "" : resp.LicenseCodeMapper;
                        result.RequestCodeMapper = resp.RequestCodeMapper.IsNullOrEmptyOrWhiteSpace() ? "" : resp.RequestCodeMapper;
                        result.PlateNo = plateNo;
                        result.MISPlateNo = plateNo.Plate2HumanRead();
                        result.RequestStatus = resp.ReuquestStatus != null ? Convert.ToInt32(resp.ReuquestStatus) : 0;
                        result.RequestType = resp.RequestType == null ? 0 : Convert.ToInt32(resp.RequestType.Value);
                        result.LicenseTrackingCode = resp.LicenseTrackingCode == null ? "" : resp.LicenseTrackingCode.ToString();
                        result.RequestTrackingCode = resp.RequestTrackingCode == null ? "" : resp.RequestTrackingCode.ToString();
                        // IsValidVin is true only when msg is exactly "1"; any other value,
                        // including null, gives false.
                        result.IsValidVin = resp.msg == "1";

                        result.ElrarelLicenseStatus = result.LicenseStatus.UtcmsToElrarelLicenseStatusMap();
                        result.LicenseStatusTitle = LmsServices.RetUtmsLicenseStatus(result.LicenseStatus);
                        result.RequestStatusTitle = LmsServices.RetUtmsLicenseStatus(result.RequestStatus);
                        result.LicenseCity = LmsServices.RetUtmsCodeMapperProvinceCity(result.LicenseCodeMapper);
                        result.RequestCity = LmsServices.RetUtmsCodeMapperProvinceCity(result.RequestCodeMapper);
                        result.RequestTypeTitle = LmsServices.RetUtmsRequestType(result.RequestType);
                    }
                    else
                    {
                        // A success code with no record is reported as succeeded without a
                        // license. Unlike the plate-only inquiry, the plate fields are filled
                        // here.
                        return new LicenseInquiryResult { IsSucceed = true, HasLicense = false, PlateNo = plateNo, MISPlateNo = plateNo.Plate2HumanRead() };
                    }
                }
                else
                {
                    return new LicenseInquiryResult { IsSucceed = false, PlateNo = plateNo, MISPlateNo = plateNo.Plate2HumanRead(), ServiceExceptionMessage = response.ResultMessage };
                }
            }
            catch (Exception ex)
            {
                return new LicenseInquiryResult { IsSucceed = false, ServiceExceptionMessage ="UTCMS : "+ ex.Message };
            }
            return result;
        }

        /// <summary>
        /// Runs the VIN inquiry with the stored plate and VIN of a Licensing row. PlateNo is
        /// converted to a string, so it has to produce the positional format that the parser above
        /// expects.
        /// </summary>
        public static async Task<LicenseInquiryResult> GetLicenseStatusByLicensingId(int licensingId)
        {
            var db = DbInstance;
            Licensing lic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);

            return await GetLicenseStatusByPlateVinNoAsync(lic.PlateNo.ToString(), lic.Vin);
           
        }


        /// <summary>
        /// Reads local request data through LmsServices instead of calling the remote service. The
        /// first matching request is used, and no expiry, title or city fields are filled.
        /// </summary>
        public static async Task<LicenseInquiryResult> GetRequestStatusByTrackingCodeAsync(string trackingCode)
        {
            var statusResult = await LmsServices.GetRequestLicenseByTrackingCodeAsync(null, null, trackingCode);

            if (statusResult.Count > 0)
            {
                var selectedRequest = statusResult[0];

                // The request's municipality id goes into RequestCodeMapper, and its request
                // license id goes into LicenseId.
                return new LicenseInquiryResult
                {
                    IsSucceed = true,
                    LicenseId = selectedRequest.RequestLicenseId,
                    RequestCodeMapper = selectedRequest.rqsMinicipalityId,
                    RequestStatus = (int)selectedRequest.RequestInquiryStatus,
                    RequestType = (int)selectedRequest.rqsRequestType,
                    RequestTrackingCode = selectedRequest.rqsTrackingCode.ToString()
                };
            }

            return new LicenseInquiryResult { IsSucceed = false };
        }
    }
}
