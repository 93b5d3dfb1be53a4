/*
 * Imports vehicle license requests and issued licenses from a remote request-management service
 * into the local Vehicles, Licensing and FileAttachments tables, and wraps that service's lookup,
 * cancel and image calls. Range imports page through GetRequestLicenseListAsync in batches of 300
 * and pass each tracking code to ImportVehicleLicenseByTrackingCodeAsync or
 * ImportVehicleRequestLicenseByParamsAsync. Those fetch the license by code, find the owner among
 * Users, create a vehicle when none matches the plate and VIN, then add a Licensing row and pull
 * its images. Every member here is static and shares one service client and one pair of
 * credentials held in static fields. Import failures are mostly caught and returned as
 * unsuccessful ServiceResult values; the thin lookup and cancel helpers let exceptions propagate.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;
using Elrarel.Utcms.Enums;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        #region Fields

        /// <summary>
        /// Read once, when the static fields of LmsManager are initialized. Some methods below use
        /// these copies and others read SystemSettings directly on every call.
        /// </summary>
        private static string username = SystemSettings.UTCMS_UserName;
        private static string password = SystemSettings.UTCMS_Password;
        /// <summary>
        /// The one client instance shared by every call in this class. It is passed by reference to
        /// FaultedClients.Renew, so that helper can swap in a new instance.
        /// </summary>
        private static ManageRequestServiceClient clientInstance = new ManageRequestServiceClient();
        /// <summary>
        /// Every use of client goes through FaultedClients.Renew, passing the shared instance by
        /// reference and a factory that builds a fresh ManageRequestServiceClient.
        /// </summary>
        private static ManageRequestServiceClient client => FaultedClients.Renew(ref clientInstance, () => new ManageRequestServiceClient());

        #endregion

        #region DriverRequest

        /// <summary>
        /// Collects the distinct tracking codes of driver requests that were either rejected or
        /// accepted between two dates. Each page is queried once per status.
        /// </summary>
        public static async Task<List<string>> DriverRequestLicenseTrackingCodeListAsync(DateTime? fromDate, DateTime? toDate)
        {
            // Order matters for the loop condition below: lst holds the response for the last
            // status in this array, so Accepted decides whether paging continues.
            byte[] statses = new[] { (byte)UTCMSDriverRequestStatus.Rejected, (byte)UTCMSDriverRequestStatus.Accepted };
            var resultList = new List<string>();

            // A missing bound defaults to today, so calling with two nulls covers the current day
            // only.
            fromDate = fromDate ?? DateTime.Now;
            toDate = toDate ?? DateTime.Now;

            // Widens the range to whole days. For example, 10:30 on one day to 09:00 on a later
            // day becomes the start of the first day to the end of the last.
            fromDate = fromDate.ToStartTimeOfDate();
            toDate = toDate.ToEndTimeOfDate();

            // Clamps the end of the range so it never lies in the future, even after it was
            // widened to the end of the day.
            if (toDate > DateTime.Now) toDate = DateTime.Now;

            // Initialized so the loop condition has an object to read even before the first call
            // returns.
            var lst = new LMS_DriverRequestBMResult();
            var start = 0;
            const int take = 300;

            // Page walk: start takes the values 0, 300, 600 and so on. The second paging argument
            // passed is start + take, for example 0 and 300, then 300 and 600.
            do
            {

                foreach (var st in statses)
                {
                    // This call passes the shared credentials from SystemSettings rather than the
                    // cached static copies.
                    lst = await client.GetDriverRequestList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, start,
                        start + take, fromDate.Value, toDate.Value, st, null, null);

                    // An empty or null page for one status adds nothing but does not stop the
                    // inner loop, so the other status is still queried for the same page.
                    if (lst.ObjList != null && lst.ObjList.Count > 0)
                    {
                        foreach (var item in lst.ObjList) resultList.Add(item.TrackingCode.ToString());
                    }

                }

                start = start + take;
            } while (lst.ObjList != null && lst.ObjList.Count > 0);

            // The same tracking code can appear on more than one page or under both statuses, so
            // duplicates are removed before returning.
            return resultList.Distinct().ToList();

        }
         
        #endregion

        /// <summary>
        /// Imports license requests either for a single tracking code or for every request created
        /// in a date range. With a code, the request's own creation date becomes the range passed
        /// on to VehicleRequestLicenseDetailsAsync. Without one, each tracking code in the range is
        /// imported through ImportVehicleLicenseByTrackingCodeAsync. Any exception becomes an
        /// unsuccessful result.
        /// </summary>
        public static async Task<ServiceResult> ImportVehiclesRequestLicensesAsync(DateTime? fromDate, DateTime? toDate, string trackingCode = "",
            bool updateLicensing = true)
        {

            const int tk = 300;
            try
            {
                // Both dates are read through .Value here, so a null fromDate or toDate raises an
                // exception that the catch below turns into an unsuccessful result, even when a
                // tracking code is given.
                fromDate = fromDate.Value.ToStartTimeOfDate();
                toDate = toDate.Value.ToEndTimeOfDate();
                 
                // An empty or null trackingCode skips this branch and falls through to the
                // date-range import.
                if (!string.IsNullOrEmpty(trackingCode))
                {
                    // Looks the request up within the last two years. If nothing is found, reading
                    // CreationDate from the result throws, and the catch reports the message.
                    var resultListByTrackingCode = await GetRequestLicenseByTrackingCodeAsync(trackingCode);
                    // Both range bounds are the request's creation date, so
                    // VehicleRequestLicenseDetailsAsync pages only through requests whose creation
                    // falls in that range.
                    var obj = new LicenseInquiryImportAndResultModel()
                    {
                        DateFrom = resultListByTrackingCode.CreationDate,
                        DateTo = resultListByTrackingCode.CreationDate,
                        TrackingCode = resultListByTrackingCode.TrackingCode.ToString()
                    };

                    // Runs with its default isJustTrackingCode of false, so this imports every
                    // request in the creation-date range, not only the requested code.
                    var details = await VehicleRequestLicenseDetailsAsync(obj, updateLicensing);

                    if (details.IsSuccessful)
                    {
                        // After the range import succeeds, the requested code is imported once
                        // more directly, and that call's result becomes the return value.
                        return await ImportVehicleRequestLicenseByParamsAsync(obj, updateLicensing);

                    }
                    else
                    {
                        // The failure message joins a fixed text, the tracking code and the
                        // details call's own message, with no separator before the last part.
                        return ServiceResult.GetUnSuccessful("خطای دریافت اطلاعات درخواست درخواست http://portal.example/vehicle/details/" + trackingCode + details.Message);
                    }
                }

                // Paging for the range import: start advances by tk (300), and the fourth argument
                // is the page size, not an end index.
                var start = 0;
                var do_continue = true;
                do
                {
                    var resultList =
                    await client.GetRequestLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, start, tk,
                    fromDate, toDate, null, null, null);

                    // Each request in the page is imported by tracking code. Each per-item
                    // ServiceResult is ignored, so one failed import does not stop the rest.
                    if (resultList.ObjList != null && resultList.ObjList.Count > 0)
                    {
                        foreach (var r in resultList.ObjList)
                        {
                            await ImportVehicleLicenseByTrackingCodeAsync(r.TrackingCode.ToString());
                        }

                        start = start + tk;
                        // A short page marks the end. For example, pages of 300 and then 120 rows
                        // stop after the second call without asking for a third page.
                        if (resultList.ObjList.Count < tk)
                            do_continue = false;
                    }
                    else
                    {
                        do_continue = false;
                    }

                } while (do_continue);
                // Success is returned once the pages are walked, whatever the outcome of the
                // individual imports.
                return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");

            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }

        }

        /// <summary>
        /// Imports one license, identified by param.TrackingCode, into the local tables. It
        /// requires an existing owner account, reuses a vehicle matched on plate number and VIN or
        /// creates one, and adds a Licensing row only when none exists for the same tracking code
        /// and mapped status. Exceptions are returned as unsuccessful results. Only
        /// param.TrackingCode is read here.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleRequestLicenseByParamsAsync(LicenseInquiryImportAndResultModel param, bool updateLicensing = true)
        {

            try
            {
                var db = DbInstance;

                var tc = Convert.ToDecimal(param.TrackingCode);
                // The license is fetched by tracking code from the remote service. An empty list
                // means the service has no issued license for that code yet.
                var lst = await GetLicenseByTrackingCodeAsync(param.TrackingCode);

                if (lst.Count == 0)
                {
                    return ServiceResult.GetUnSuccessful("مجدد استعلام UTCMS بگیرید", null, "پيام سيستم");
                }

                // Only the first returned license is imported when the service returns several for
                // the code.
                var r = lst.First();

                Users selectedUser = null;
                // Picks how the owner is found from the fleet ownership type. Personal ownership
                // matches Users.NationalCode; the other three listed types match Users.NationalId
                // against the company national code. Any other type leaves selectedUser null.
                switch (r.FleetOwnershipTypeId)
                {
                    // شخصی
                    case (byte)OwnershipType.شخصی:
                        // فرد حقیقی
                        selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == r.NationalCode);
                        // A personal-ownership license whose owner has no local account stops
                        // here, before any vehicle or license is written.
                        if (selectedUser == null)
                        {
                            return ServiceResult.GetUnSuccessful("این مالک در سیستم وجود ندارد", null);
                        }
                        break;
                    // These three ownership types share one lookup by company national ID.
                    case (byte)OwnershipType.عمومی:
                    case (byte)OwnershipType.تشکل:
                    case (byte)OwnershipType.همکاری:
                        // فرد حقوقی
                        selectedUser = db.Users.FirstOrDefault(p => p.NationalId == r.CompanyNationalCode);
                        if (selectedUser == null)
                        {
                            return ServiceResult.GetUnSuccessful("این مالک در سیستم وجود ندارد", null);
                        }

                        break;
                }

                // The plate number is built by joining the decimal text of the four plate parts
                // and parsing the result. For example, 12, 5, 345 and 67 give "12534567" and then
                // 12534567. Leading zeros in a part are lost, and a joined value beyond Int32
                // range throws OverflowException, which the outer catch reports.
                var platePart1 = r.rqsFirstTwoNo.ToString();
                var platePart2 = r.rqsCharacterNo.ToString();
                var platePart3 = r.rqsSecondThreeNo.ToString();
                var platePart4 = r.rqsIRTwoNo.ToString();
                var plateNo = Convert.ToInt32(platePart1 + platePart2 + platePart3 + platePart4);
                var vin = r.VIN;
                // Maps the remote status code to the local license status. The mapped value is
                // used both on new rows and in the duplicate check for Licensing below.
                var elrarelStatus = UtcmsExtensions.UtcmsToElrarelLicenseStatusMap(Convert.ToInt32(r.Status));
                // A vehicle is reused only when both plate number and VIN match. A changed plate
                // on the same VIN leads to a second vehicle row.
                var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.PlateNo == plateNo && p.VIN == vin);
                // New vehicles take their owner fields from the matched user. OwnerNationalCode
                // prefers the company NationalId and falls back to NationalCode when it is blank;
                // registration date parts come from today's Shamsi date.
                if (selectedVehicle == null)
                {
                    // ADD VEHICLE
                    selectedVehicle = new Vehicles()
                    {
                        VehicleGUID = Guid.NewGuid(),
                        VIN = vin,
                        PlateNo = plateNo,
                        LicenseStatusId = elrarelStatus,
                        IsConfirmedByOperator = true,
                        OwnerName = selectedUser.FullName,
                        OwnerCellPhone = selectedUser.MobileNumber,
                        OwnerUserName = selectedUser.UserName,
                        OwnerNationalCode = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace() ? selectedUser.NationalCode : selectedUser.NationalId,
                        IsDeleted = false,
                        CreatedDate = DateTime.Now,
                        DocConfirmedByService = false,
                        RegYear = DateTime.Now.ToShamsiYear(),
                        RegMonth = DateTime.Now.ToShamsiMonth(),
                        RegDay = DateTime.Now.ToShamsiDay(),
                        RequestByUser = "Service",
                        RequestedBy_OfficeUsername = "Service",

                        CarCategoryId = (int)r.CarCategoryId,
                        CarUsageId = r.UsageTypeId == null ? (int?)null : (int)r.UsageTypeId.Value,
                        FuelTypeId = (int)r.FuelTypeId,
                        VehicleTypeId = (int)UtcmsExtensions.UtcmsToElrarelVehicleTypeMap(r.CarCategoryId),

                        PlateTypeId = 0

                    };

                    db.Vehicles.Add(selectedVehicle);
                    // Saved right away so that the generated VehicleId is available for the
                    // Licensing row created next.
                    db.SaveChanges();
                }

                // The duplicate check is on tracking code plus mapped status, so the same tracking
                // code arriving later with a different status adds a new Licensing row instead of
                // updating the old one.
                var lic = db.Licensing.FirstOrDefault(p => p.UTCMSTrackingCode == param.TrackingCode && p.LicenseStatusId == elrarelStatus);
                // The new license copies the remote license data, takes its registration date
                // parts from the license StartDate, and is marked as paid, new and accepted by
                // "Service".
                if (lic == null)
                {
                    //Add Licensing
                    lic = new Licensing()
                    {
                        LicenseStatusId = elrarelStatus,
                        Vin = vin,
                        PlateNo = plateNo,
                        VehicleId = selectedVehicle.VehicleId,
                        LicenseNumber = r.LicenseNumber,
                        LicenseDate = r.StartDate,
                        CarUsageId = r.UsageTypeId == null ? (int?)null : (int)r.UsageTypeId.Value,
                        FleetTypeId = (int)r.FleetTypeId,
                        OwnerShipTypeId = (int)r.FleetOwnershipTypeId,
                        NationalCode = r.NationalCode,
                        OrganizationName = r.FleetOwner,
                        NationalId = r.CompanyNationalCode,
                        RequestDate = r.CreationDate,
                        RequestByUser = selectedUser.UserName,
                        RegYear = r.StartDate.ToShamsiYear(),
                        RegMonth = r.StartDate.ToShamsiMonth(),
                        RegDay = r.StartDate.ToShamsiDay(),
                        UTCMSResultCode = 200,
                        UTCMSServiceTypeId = 2,
                        UTCMSTrackingCode = r.TrackingCode.ToString(),
                        UTCMSLicenseId = r.LicenseId,
                        UTCMSLastUpdate = DateTime.Now,
                        LastAcceptedByUser = "Service",
                        LastAcceptedDate = DateTime.Now,
                        CarCategoryId = (int)r.CarCategoryId,
                        FuelTypeId = (int)r.FuelTypeId,
                        UTCMSExpireDate = r.ExpireDate,
                        LicenseTypeId = 1,
                        RequestedBy_OfficeUsername = "Service",
                        IsNewLicense = true,
                        IsPaid = true,
                        LicensingGUID = Guid.NewGuid(),
                        UtcmsCreateDate = r.CreationDate,
                        ElrarelCreateDate = DateTime.Now,
                        IsDeleted = false
                    };

                    db.Licensing.Add(lic);
                    // Saved before the image import so that lic.LicensingId holds the generated
                    // key that ImportVehicleImagesAsync looks up.
                    db.SaveChanges();

                    // The image import result is ignored, so a missing or failed image download
                    // still leaves the vehicle and license saved.
                    await ImportVehicleImagesAsync(lic.LicensingId);
                }

            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }


            // Also reached when both the vehicle and license already existed and nothing was
            // written.
            return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");
        }

        /// <summary>
        /// Re-imports requests read from the remote service for a date range or for one tracking
        /// code, keeping only accepted or rejected requests whose owner exists locally. A rejected
        /// request is looked up again by VIN over the last six months. If no match is found, the
        /// request is replicated on the remote side, or cancelled when replication fails; if a
        /// match is found, it is imported through the details path. Each kept request then goes
        /// through ImportVehicleLicenseByTrackingCodeAsync.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleRequestLicenseFromDBAsync(LicenseInquiryImportAndResultModel param, bool isJustTrackingCode = false, bool updateLicensing = false,bool importRejected = false)
        {
            // Holds the tracking code of the request being processed so that an unexpected failure
            // outside the per-record catch can name it in the message.
            decimal tr = 0;

            try
            {
                var db = DbInstance;

               List<LMS_RequestLicense> lstLMS = new List<LMS_RequestLicense>();
                // In range mode, null start and count are passed, so one call returns the whole
                // range. An empty or null list leaves lstLMS empty and the method still reports
                // success.
                if (isJustTrackingCode == false)
                {
                    var cll = await client.GetRequestLicenseListAsync(username, password, null, null, param.DateFrom.Value,
                        param.DateTo.Value, null, null, null);
                    if (cll.ObjList != null)
                        lstLMS = cll.ObjList.ToList();
                }
                else
                {
                    // In tracking-code mode, the date range still applies, and decimal.Parse
                    // throws on a code that is not a number, which the outer catch reports.
                    var l2 = await client.GetRequestLicenseListAsync(username, password, null, null, param.DateFrom.Value, param.DateTo.Value, null, null, decimal.Parse(param.TrackingCode));

                    if (l2?.ObjList != null && l2.ObjList.Any())
                    {
                        lstLMS = l2.ObjList.ToList();
                    }
                    else
                    {
                        return ServiceResult.GetUnSuccessful("لیست پروانه ها در سمت سرور utcms خالی میباشد");
                    }
                }

                if (lstLMS != null && lstLMS.Count > 0)
                {
                    // Each record has its own try block, so a failure on one request is swallowed
                    // and the loop moves on to the next.
                    foreach (var r in lstLMS)
                    {
                        try
                        {
                            // only Aceepted/Rejected Record
                            if (param.TrackingCode != null && r.TrackingCode.ToString() != param.TrackingCode)
                            {
                                continue;
                            }

                            // Only requests whose status equals the Accepted or Rejected values of
                            // UTCMSDriverRequestStatus go further; every other status is skipped
                            // silently.
                            if (r.Status != (int)UTCMSDriverRequestStatus.Accepted && r.Status != (int)UTCMSDriverRequestStatus.Rejected)
                            {
                                continue;
                            }

                            byte status = r.Status;

                            tr = r.TrackingCode;
                            Users selectedUser = null;
                            // Same owner lookup as in ImportVehicleRequestLicenseByParamsAsync,
                            // except that a missing owner only skips this record instead of ending
                            // the whole call.
                            switch (r.FleetOwnershipTypeId)
                            {
                                case (byte)OwnershipType.شخصی:
                                    // فرد حقیقی
                                    selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == r.NationalCode);
                                    if (selectedUser == null)
                                    {
                                        continue;
                                    }
                                    break;
                                case (byte)OwnershipType.عمومی:
                                case (byte)OwnershipType.تشکل:
                                case (byte)OwnershipType.همکاری:
                                    // فرد حقوقی
                                    selectedUser = db.Users.FirstOrDefault(p => p.NationalId == r.CompanyNationalCode);
                                    if (selectedUser == null)
                                    {
                                        continue;
                                    }

                                    break;
                            }

                            // Same plate-number construction as in the other import methods; an
                            // overflowing value throws, and the per-record catch skips the record.
                            var platePart1 = r.rqsFirstTwoNo.ToString();
                            var platePart2 = r.rqsCharacterNo.ToString();
                            var platePart3 = r.rqsSecondThreeNo.ToString();
                            var platePart4 = r.rqsIRTwoNo.ToString();
                            var plateNo = Convert.ToInt32(platePart1 + platePart2 + platePart3 + platePart4);
                            var vin = r.VIN;
                            var elrarelStatus = UtcmsExtensions.UtcmsToElrarelLicenseStatusMap(Convert.ToInt32(r.Status));

                            // Requests whose VIN starts with this prefix are skipped before any
                            // remote call is made.
                            if (vin.StartsWith("9543")) continue;

                            // Rejected requests get extra handling: the service is searched for a
                            // request with the same VIN created within the last six months.
                            if (status == (byte)UTCMSDriverRequestStatus.Rejected)
                            {
                                var startDate = DateTime.Now.AddMonths(-6);
                                var endDdate = DateTime.Now;

                                const int tk = 300;
                                var do_continue = true;
                                var start = 0;
                                LMS_RequestLicense data = null;
                                // Pages of 300 are read until a page contains the VIN or a page
                                // comes back empty. A short page does not end the search, so one
                                // more call is made after it.
                                do
                                {

                                    var resultList =
                                        await client.GetRequestLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, start, tk,
                                            startDate, endDdate, null, null, null);

                                    if (resultList.ObjList != null && resultList.ObjList.Count > 0)
                                    {
                                        if (resultList.ObjList.Any(p => p.VIN == vin))
                                        {
                                            data = resultList.ObjList.Where(p => p.VIN == vin).FirstOrDefault();
                                            // This break leaves the do-while loop, not the outer
                                            // foreach, so processing of the current record
                                            // continues below.
                                            break;
                                        }

                                        start = start + tk;
                                    }
                                    else
                                    {
                                        do_continue = false;
                                    }

                                } while (do_continue);

                                // No request with the same VIN was found, so the rejected request
                                // is replicated or cancelled on the remote side and not imported
                                // locally.
                                if (data == null)
                                {
                                    // These cancel parameters are built in advance and sent only
                                    // when a replicate call reports failure.
                                    var cancelInput = new Cancel_Params()
                                    {
                                        trackingCode = r.TrackingCode,
                                        CancelType = (byte)UTCMSCancelRequestType.Error,
                                        cancelReasonId = (byte)UTCMSCancelRequestReason.Technical,
                                        expertDescription = "پذیرش مجدد مقدور نشد",
                                        IsAccepted = false
                                    };
                                    try
                                    {
                                        // With importRejected set, unmatched rejected requests are
                                        // skipped without any call back to the remote service.
                                        if (importRejected == true)
                                        {
                                            continue;
                                        }


                                        // Owner-replacement and substitution operations use
                                        // ReplicateLicenseAsync; every other operation type uses
                                        // PermitReplicateLicenseAsync.
                                        if (r.OperationId == (int)UTCMSRequestOperationType.ریپلیس_کردن_مالکیت || r.OperationId == (int)UTCMSRequestOperationType.جایگزینی)
                                        {
                                            var resultMsg = await client.ReplicateLicenseAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, r.TrackingCode);

                                            if (resultMsg.Successful == false)
                                            {
                                                var resultMsgCancel = await Cancel_LicenseAsync(cancelInput);
                                            }
                                        }
                                        else
                                        {
                                            var resultMsg = await client.PermitReplicateLicenseAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, r.TrackingCode);

                                            if (resultMsg.Successful == false)
                                            {
                                                var resultMsgCancel = await Cancel_LicenseAsync(cancelInput);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    // This continue applies to the foreach, so an unmatched
                                    // rejected request never reaches the import at the end of the
                                    // loop body.
                                    continue;
                                }

                                // The details call uses the matched request's tracking code. The
                                // import below uses the rejected request's own code.
                                var detailResult = await VehicleRequestLicenseDetailsAsync(new LicenseInquiryImportAndResultModel() {TrackingCode = data.TrackingCode.ToString()});

                                if (detailResult.IsSuccessful)
                                {
                                    // Only reached when the details call reports success. Its
                                    // result is not checked, and processing then falls through to
                                    // the tracking-code import.
                                    var result = await ImportVehicleRequestLicenseByParamsAsync(new LicenseInquiryImportAndResultModel() { TrackingCode = r.TrackingCode.ToString() }, updateLicensing);
                                }

                            }

                            // Both accepted requests and rejected ones that matched by VIN end up
                            // here. A failure only moves on to the next record.
                            var importVehicleLicenseResult = await ImportVehicleLicenseByTrackingCodeAsync(r.TrackingCode.ToString());

                            if (importVehicleLicenseResult.IsSuccessful == false) continue;

                        }
                        catch (Exception ex)
                        {
                            continue;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The message carries the last tracking code reached; it is 0 if the failure
                // happened before any record was processed.
                return ServiceResult.GetUnSuccessful(ex.Message + " " + tr, null, "", false);
            }


            return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");
        }

        /// <summary>
        /// Imports one license by tracking code along the same path as
        /// ImportVehicleRequestLicenseByParamsAsync: fetch the license, find the owner, match or
        /// create the vehicle, add the license, then import images. Unlike that method, there is no
        /// early return here when no local user matches the owner.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleLicenseByTrackingCodeAsync(string trackingCode)
        {
            try
            {
                var db = DbInstance;

                var tc = Convert.ToDecimal(trackingCode);
                 
                // An empty list from the service means no issued license exists yet for this code,
                // and the caller is told to query again.
                var lst = await GetLicenseByTrackingCodeAsync(trackingCode);

                if (lst.Count == 0)
                {
                    return ServiceResult.GetUnSuccessful("مجدد استعلام UTCMS بگیرید", null, "پيام سيستم");
                }

                var r = lst.First();

                Users selectedUser = null;
                // Owner lookup by ownership type, as in the other import methods, except that a
                // missing match does not return early here.
                switch (r.FleetOwnershipTypeId)
                {
                    // شخصی
                    case (byte)OwnershipType.شخصی:
                        // فرد حقیقی
                        selectedUser = db.Users.FirstOrDefault(p => p.NationalCode == r.NationalCode);
                        break;
                    case (byte)OwnershipType.عمومی:
                    case (byte)OwnershipType.تشکل:
                    case (byte)OwnershipType.همکاری:
                        // فرد حقوقی
                        selectedUser = db.Users.FirstOrDefault(p => p.NationalId == r.CompanyNationalCode);

                        break;
                }

                var platePart1 = r.rqsFirstTwoNo.ToString();
                var platePart2 = r.rqsCharacterNo.ToString();
                var platePart3 = r.rqsSecondThreeNo.ToString();
                var platePart4 = r.rqsIRTwoNo.ToString();
                // Plate digits are joined and parsed exactly as in the other import methods; an
                // overflow is reported through the catch.
                var plateNo = Convert.ToInt32(platePart1 + platePart2 + platePart3 + platePart4);
                var vin = r.VIN;
                var elrarelStatus = UtcmsExtensions.UtcmsToElrarelLicenseStatusMap(Convert.ToInt32(r.Status));
                // A vehicle is matched on both plate number and VIN. A new vehicle is saved at
                // once so that its generated ID can be used by the license row.
                var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.PlateNo == plateNo && p.VIN == vin);
                if (selectedVehicle == null)
                {
                    // ADD VEHICLE
                    selectedVehicle = new Vehicles()
                    {
                        VehicleGUID = Guid.NewGuid(),
                        VIN = vin,
                        PlateNo = plateNo,
                        LicenseStatusId = elrarelStatus,
                        IsConfirmedByOperator = true,
                        OwnerName = selectedUser.FullName,
                        OwnerCellPhone = selectedUser.MobileNumber,
                        OwnerUserName = selectedUser.UserName,
                        OwnerNationalCode = selectedUser.NationalId.IsNullOrEmptyOrWhiteSpace() ? selectedUser.NationalCode : selectedUser.NationalId,
                        IsDeleted = false,
                        CreatedDate = DateTime.Now,
                        DocConfirmedByService = false,
                        RegYear = DateTime.Now.ToShamsiYear(),
                        RegMonth = DateTime.Now.ToShamsiMonth(),
                        RegDay = DateTime.Now.ToShamsiDay(),
                        RequestByUser = "Service",
                        RequestedBy_OfficeUsername = "Service",

                        CarCategoryId = (int)r.CarCategoryId,
                        CarUsageId = r.UsageTypeId == null ? (int?)null : (int)r.UsageTypeId.Value,
                        FuelTypeId = (int)r.FuelTypeId,
                        VehicleTypeId = (int)UtcmsExtensions.UtcmsToElrarelVehicleTypeMap(r.CarCategoryId),
                        PlateTypeId = 0
                    };

                    db.Vehicles.Add(selectedVehicle);
                    db.SaveChanges();
                }

                // Here the duplicate check compares against the trackingCode argument as passed,
                // together with the mapped status.
                var lic = db.Licensing.FirstOrDefault(p => p.UTCMSTrackingCode == trackingCode && p.LicenseStatusId == elrarelStatus);
                if (lic == null)
                {
                    //Add Licensing
                    lic = new Licensing()
                    {
                        LicenseStatusId = elrarelStatus,
                        Vin = vin,
                        PlateNo = plateNo,
                        VehicleId = selectedVehicle.VehicleId,
                        LicenseNumber = r.LicenseNumber,
                        LicenseDate = r.StartDate,
                        CarUsageId = r.UsageTypeId == null ? (int?)null : (int)r.UsageTypeId.Value,
                        FleetTypeId = (int)r.FleetTypeId,
                        OwnerShipTypeId = (int)r.FleetOwnershipTypeId,
                        NationalCode = r.NationalCode,
                        OrganizationName = r.FleetOwner,
                        NationalId = r.CompanyNationalCode,
                        RequestDate = r.CreationDate,
                        RequestByUser = selectedUser.UserName,
                        RegYear = r.StartDate.ToShamsiYear(),
                        RegMonth = r.StartDate.ToShamsiMonth(),
                        RegDay = r.StartDate.ToShamsiDay(),
                        UTCMSResultCode = 200,
                        UTCMSServiceTypeId = 2,
                        UTCMSTrackingCode = r.TrackingCode.ToString(),
                        UTCMSLicenseId = r.LicenseId,
                        UTCMSLastUpdate = DateTime.Now,
                        LastAcceptedByUser = "Service",
                        LastAcceptedDate = DateTime.Now,
                        CarCategoryId = (int)r.CarCategoryId,
                        FuelTypeId = (int)r.FuelTypeId,
                        UTCMSExpireDate = r.ExpireDate,
                        LicenseTypeId = 1,
                        RequestedBy_OfficeUsername = "Service",
                        IsNewLicense = true,
                        IsPaid = true,
                        LicensingGUID = Guid.NewGuid(),
                        UtcmsCreateDate = r.CreationDate,
                        ElrarelCreateDate = DateTime.Now,
                        IsDeleted = false
                    };

                    db.Licensing.Add(lic);
                    db.SaveChanges();

                    // The image import result is not checked, so a missing image does not undo the
                    // saved rows.
                    await ImportVehicleImagesAsync(lic.LicensingId);
                }

            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }


            return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");
        }

        /// <summary>
        /// Imports license requests either for the date range in param or for the single tracking
        /// code in param. In range mode, every page of requests is collected first and then each
        /// one is imported through ImportVehicleRequestLicenseByParamsAsync. In tracking-code mode,
        /// the request is looked up and imported once. Per-request import results are not checked.
        /// </summary>
        public static async Task<ServiceResult> VehicleRequestLicenseDetailsAsync(LicenseInquiryImportAndResultModel param, bool updateLicensing = true, bool isJustTrackingCode = false, bool validateData = false)
        {
            try
            {
                var db = DbInstance;

                // Null is replaced by an empty string, so the tracking-code branch receives a
                // string; converting an empty string to a decimal then throws and lands in the
                // catch.
                if (param.TrackingCode == null)
                    param.TrackingCode = "";

                if (!isJustTrackingCode)
                {
                    var requestLicenceList = new List<LMS_RequestLicense>();
                    if (!isJustTrackingCode)
                    {

                        // Pages of 300 are collected until an empty page or a page shorter than
                        // 300 arrives. DateFrom and DateTo are read through .Value, so a missing
                        // bound throws and lands in the catch.
                        var start = 0;
                        var tk = 300;
                        var do_continue = true;
                        do
                        {
                            var resultList =
                            await client.GetRequestLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, start, (int)tk,
                            param.DateFrom.Value, param.DateTo.Value, null, null, null);
                            if (resultList.ObjList != null && resultList.ObjList.Count > 0)
                            {
                                requestLicenceList.AddRange(resultList.ObjList);
                                start = start + tk;
                                if (resultList.ObjList.Count < tk)
                                    do_continue = false;
                            }
                            else
                            {
                                do_continue = false;
                            }

                        } while (do_continue);

                    }

                    // An empty collected list is reported as a failure even though nothing went
                    // wrong in the remote calls.
                    if (requestLicenceList?.Count > 0)
                    {

                        foreach (var r in requestLicenceList)
                        {
                            // Each request is imported with its own creation date as the range;
                            // updateLicensing is passed on to the import.
                            await ImportVehicleRequestLicenseByParamsAsync(new LicenseInquiryImportAndResultModel()
                            {
                                TrackingCode = r.TrackingCode.ToString(),
                                DateFrom = r.CreationDate,
                                DateTo = r.CreationDate
                            }, updateLicensing);

                        }

                        // Reports success once every collected request has been tried, whatever
                        // the results of the individual imports.
                        return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");

                    }
                    else
                    {
                        return ServiceResult.GetUnSuccessful("دریافت لیست ناموفق بود");
                    }
                }
                else
                {
                    // Looks the request up within the last two years; null means the service
                    // returned nothing for that code.
                    var trackingCodeList = await GetRequestLicenseByTrackingCodeAsync(param.TrackingCode);
                    if (trackingCodeList != null)
                    {
                        // The import result is not checked, so success is reported even when the
                        // license import fails.
                        var result = await ImportVehicleRequestLicenseByParamsAsync(new LicenseInquiryImportAndResultModel()
                        {
                            TrackingCode = trackingCodeList.TrackingCode.ToString(),
                            DateFrom = trackingCodeList.CreationDate,
                            DateTo = trackingCodeList.CreationDate
                        }, updateLicensing);

                        return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");
                    }
                    else
                    {
                        return ServiceResult.GetUnSuccessful("یافت نشد");

                    }

                }

            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message, null, "پيام سيستم", false);
            }

        }

        /// <summary>
        /// Fetches the first license request stored under a tracking code and returns it as the
        /// Data of a successful result. It reads only the remote service and writes nothing.
        /// </summary>
        public static async Task<ServiceResult> VehicleRequestLicenseSummeryAsync(string trackingCode)
        {
            try
            {
                // A code that is not a number throws here and is reported by the general catch.
                var tc = Convert.ToDecimal(trackingCode);

                // Asks for the first 300 requests with no date filter, narrowed to this tracking
                // code.
                var receivedData = await client.GetRequestLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, 0, 300,
                    null, null, null, null, tc);

                if (receivedData.ObjList == null || receivedData.ObjList.Count == 0)
                {
                    return ServiceResult.GetUnSuccessful("درخواستی با این کد پیگیری یافت نشد");
                }

                return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, receivedData.ObjList[0], "پيام سيستم");
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        /// <summary>
        /// Downloads the images attached to a remote request and saves each as a FileAttachments
        /// row. Vehicle images point at vehicleId and license images at licensingId. Images are
        /// saved one at a time, and the first failed save stops the loop with earlier images
        /// already stored.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleImagesAsync(int licensingId, int vehicleId, string trackingCode)
        {
            try
            {
                var db = DbInstance;

                // This goes through LmsServices, not through this class's own
                // GetRequestImageListAsync wrapper.
                var result = await LmsServices.GetRequestImageListAsync(trackingCode);

                // Declared outside the loop, so an image type that matches no case below keeps the
                // previous image's key and attachment type, or 0 for the first image.
                int foreignKeyId = 0;
                int fileAttachmentTypeId = 0;
                var extension = "";

                if (result.ObjList == null || result.ObjList.Count == 0)
                {

                    // Saves the context even though no changes are made in this method before this
                    // point, then reports the missing images as a failure.
                    db.SaveChanges();

                    return ServiceResult.GetUnSuccessful("خطای دریافت تصاویر");
                }

                foreach (var img in result.ObjList)
                {
                    // The extension is derived from the image's extension ID by
                    // retImageExtentionType.
                    extension = retImageExtentionType(img.ImageExtentionId);

                    // Maps each remote image type to a local attachment type and chooses the
                    // owning record. Vehicle card, plate and VIN images attach to the vehicle;
                    // license card and beneficiary images attach to the license.
                    switch (img.ImageTypeId)
                    {

                        case (byte)LmsImageType.کارت_خودرو_روی:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_خودرو_روی;
                            break;
                        case (byte)LmsImageType.کارت_خودرو_پشت:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_خودرو_پشت;
                            break;
                        case (byte)LmsImageType.کارت_خودرو_کنار:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_خودرو_کنار;
                            break;
                        case (byte)LmsImageType.کارت_خودرو_کامل:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_خودرو_کامل;
                            break;
                        // This image type is stored under the miscellaneous attachment type, not a
                        // card-specific one.
                        case (byte)LmsImageType.کارت_خودرو:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.تصاویر_متفرقه;
                            break;
                        case (byte)LmsImageType.کارت_پروانه_صفحه_دوم:
                            foreignKeyId = licensingId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_پروانه_صفحه_دوم;
                            break;
                        case (byte)LmsImageType.کارت_پروانه_ذینفع_طرح_خودرو:
                            foreignKeyId = licensingId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_پروانه_ذینفع_طرح_خودرو;
                            break;
                        case (byte)LmsImageType.کارت_پروانه_ذینفع:
                            foreignKeyId = licensingId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_پروانه_ذینفع;
                            break;
                        case (byte)LmsImageType.کارت_پروانه_ذینفع_پشت:
                            foreignKeyId = licensingId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.کارت_پروانه_ذینفع_پشت;
                            break;
                        case (byte)LmsImageType.پلاک_خودرو:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.پلاک_خودرو;
                            break;
                        case (byte)LmsImageType.VIN:
                            foreignKeyId = vehicleId;
                            fileAttachmentTypeId = (int)LmsFileAttachmentType.VIN;
                            break;
                    }

                    // The image bytes are stored as received, tagged with the fixed requester name
                    // "LMSSystem" and the current time.
                    var param = new Web.DAL.FileAttachments()
                    {
                        FnId = foreignKeyId,
                        FileAttachmentTypeId = fileAttachmentTypeId,
                        CreateDateTime = DateTime.Now,
                        FileContent = img.Image,
                        Extension = extension,
                        RequestByUserName = "LMSSystem"
                    };

                    // Saving goes through FileAttachmentService, separate from the db context used
                    // in this method.
                    var saveResult = FileManager.Services.FileAttachmentService.Save(param);
                    // A failed save returns at once; images saved before it are not removed.
                    if (saveResult.IsSuccessful == false)
                    {
                        return ServiceResult.GetUnSuccessful(Web.Share.Const.MESSAGE_UN_Added);
                    }

                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }

            return ServiceResult.GetSuccessful(Web.Share.Const.MESSAGE_SUCCESS, null, "پيام سيستم");
        }

        /// <summary>
        /// Looks up a license row by its local ID and forwards its license ID, vehicle ID and
        /// stored tracking code to the three-argument overload, so the images are fetched with the
        /// code saved on that row.
        /// </summary>
        public static async Task<ServiceResult> ImportVehicleImagesAsync(int licensingId)
        {
            try
            {
                var db = DbInstance;

                var selectedLic = db.Licensing.FirstOrDefault(p => p.LicensingId == licensingId);
                // An unknown license ID is reported as not found, and no remote call is made.
                if (selectedLic == null)
                {
                    return ServiceResult.GetUnSuccessful("درخواست یافت نشد");
                }

                // A license without a VehicleId makes .Value throw, which the general catch below
                // reports.
                return await ImportVehicleImagesAsync(selectedLic.LicensingId, selectedLic.VehicleId.Value, selectedLic.UTCMSTrackingCode);

            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }

        }

        /// <summary>
        /// Sends a driver-licence cancel request to the remote service with the shared credentials
        /// read from SystemSettings. The tracking code is parsed as Int64, so a non-numeric code
        /// throws to the caller.
        /// </summary>
        public static async Task<VoidResult> DriverLicenceCancelAsync(
            int cancelType
            , bool isAccepted
            , int cancelReasonId
            , string expertDescription
            , string trackingCode)
        {
            var param = new DriverLicenceCancelInputDto()
            {
                CancelReasonId = cancelReasonId,
                ExpertDescription = expertDescription,
                IsAccepted = isAccepted,
                Password = SystemSettings.UTCMS_Password,
                TrackingCode = Convert.ToInt64(trackingCode),
                Type = cancelType,
                Username = SystemSettings.UTCMS_UserName
            };

            return await client.DriverLicenceCancelAsync(param);
        }

        /// <summary>
        /// Passes the given cancel parameters straight to the remote service with the cached
        /// credentials; exceptions reach the caller.
        /// </summary>
        public static async Task<VoidResult> Cancel_LicenseAsync(Cancel_Params param)
        {
            return await client.Cancel_LicenseAsync(username,password,param);
        }

        /// <summary>
        /// Builds Cancel_Params from plain arguments. The type and reason are cast to byte, so
        /// values above 255 wrap, and the tracking code is parsed as a decimal.
        /// </summary>
        public static async Task<VoidResult> Cancel_LicenseAsync(int cancelType
            , bool isAccepted
            , int cancelReasonId
            , string expertDescription
            , string trackingCode)
        {
            var param = new Cancel_Params()
            {
                CancelType = (byte)cancelType,
                IsAccepted = isAccepted,
                cancelReasonId = (byte)cancelReasonId,
                expertDescription = expertDescription,
                trackingCode = Convert.ToDecimal(trackingCode)
            };
            return await client.Cancel_LicenseAsync(username, password, param);
        }

        /// <summary>
        /// Returns up to 100 issued licenses for one tracking code, or an empty list when the
        /// service reports none. The hack flag only chooses whether the credentials are read from
        /// SystemSettings on this call or taken from the cached static copies.
        /// </summary>
        public static async Task<List<LMS_License>> GetLicenseByTrackingCodeAsync(string trackingCode, bool hack = false)
        {
            // Convert.ToDecimal returns 0 for a null string and throws on non-numeric text, so
            // this method does not catch a bad code.
            var tCode = Convert.ToDecimal(trackingCode);
            LMS_LicenseResult inquiry = new LMS_LicenseResult();
            if (hack)
            {
                 inquiry = await client.GetLicenseListAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, 0, 100, null, null, null, tCode);
            }
            else
            {
                inquiry = await client.GetLicenseListAsync(username, password, 0, 100, null, null, null, tCode);
            }

            // Success is decided by TotalCount, not by the list itself, and the service's list is
            // returned as it is.
            if (inquiry.TotalCount > 0)
            {
                return inquiry.ObjList;
            }
            else
            {
                return new List<LMS_License>();
            }
        }

        /// <summary>
        /// Returns the first license request for a tracking code among requests from the last two
        /// years, or null when the service reports none.
        /// </summary>
        public static async Task<LMS_RequestLicense> GetRequestLicenseByTrackingCodeAsync(string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // Requests older than two years from now are outside this window and lead to a null
            // result.
            var r = await client.GetRequestLicenseListAsync(username, password, 0, 100, DateTime.Now.AddYears(-2), DateTime.Now, null, null, tCode);

            if (r.TotalCount > 0)
            {
                return r.ObjList[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns modify-license records from the last two years filtered by license status and
        /// request type, asking with paging values 1 and 100. The trackingCode argument is parsed
        /// but not sent with the request.
        /// </summary>
        public static async Task<List<LMS_ModifyLicense>> GettModifyLicenseByTrackingCodeAsync(int licenseStatusId, int requestTypeId, string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // Both filters are cast to byte, so IDs above 255 wrap before they are sent.
            var r = await client.GettModifyLicenseListAsync(username
                , password
                , 1
                , 100
                , DateTime.Now.AddYears(-2)
                , DateTime.Now
                , (byte)licenseStatusId
                , (byte)requestTypeId);

            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            else
            {
                return new List<LMS_ModifyLicense>();
            }
        }

        /// <summary>
        /// Passes extension parameters straight to the remote V2 issue-or-extend call with the
        /// cached credentials.
        /// </summary>
        public static async Task<LmsLicenceServiceResult> Issue_Extend_LicenseAsync_v2(Extends_Params param)
        {
            return await client.Issue_Extend_License_V2Async(username, password, param);

        }

        /// <summary>
        /// Fetches the images of a license request by tracking code; the code must parse as a
        /// decimal or the call throws to the caller.
        /// </summary>
        public static async Task<ListResultOfLmsImageResultDtotowsB58v> GetRequestImageListAsync(string trackingCode)
        {
            var param = new GetLmsImageInputDto()
            {
                Password = password,
                TrackingCode = Convert.ToDecimal(trackingCode),
                UserName = username
            };

            return await client.GetRequestImageListAsync(param);
        }

        /// <summary>
        /// Same as the request-image lookup, but for driver requests.
        /// </summary>
        public static async Task<ListResultOfLmsImageResultDtotowsB58v> GetDriverRequestImageListAsync(string trackingCode)
        {
            var param = new GetLmsImageInputDto()
            {
                Password = password,
                TrackingCode = Convert.ToDecimal(trackingCode),
                UserName = username
            };

            return await client.GetDriverRequestImageListAsync(param);
        }

        /// <summary>
        /// Returns the first driver request for a tracking code with no date filter, or null when
        /// the list is null or empty.
        /// </summary>
        public static async Task<LMS_DriverRequestViewModel> GetDriverRequestByTrackingCodeAsync(string trackingCode)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            var r = await client.GetDriverRequestList_LMSAsync(username, password, 0, 100
                , null, null, null, null, tCode);

            if (r.ObjList != null && r.ObjList.Count > 0)
            {
                return r.ObjList[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns up to 100 driver licenses filtered by tracking code and national code, or an
        /// empty list when TotalCount is zero. A null trackingCode becomes 0 through
        /// Convert.ToDecimal, and that 0 is sent as the filter.
        /// </summary>
        public static async Task<List<LMS_DriverLicenseViewModel>> GetDriverLicenseAsync(string trackingCode = null, string nationalCode = null)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            // Paging starts at 0 here, while GetDriverLicenseByTrackingCodeAsync starts at 1.
            var r = await client.GetDriverLicenseList_LMSAsync(username, password, 0, 100
                , nationalCode, null, null, null, tCode);

            if (r.TotalCount > 0)
            {
                return r.ObjList;
            }
            else
            {
                return new List<LMS_DriverLicenseViewModel>();
            }
        }

        /// <summary>
        /// Same query as GetDriverLicenseAsync, but with credentials read from SystemSettings on
        /// every call and with a paging start of 1; the hack flag is not read.
        /// </summary>
        public static async Task<List<LMS_DriverLicenseViewModel>> GetDriverLicenseByTrackingCodeAsync(string trackingCode = null, string nationalCode = null,bool hack = false)
        {
            var tCode = Convert.ToDecimal(trackingCode);
            var result = await client.GetDriverLicenseList_LMSAsync(SystemSettings.UTCMS_UserName, SystemSettings.UTCMS_Password, 1, 100
                , nationalCode, null, null, null, tCode);

            if (result.TotalCount > 0)
            {
                return result.ObjList;
            }
            else
            {
                return new List<LMS_DriverLicenseViewModel>();
            }
        }

    }
}
