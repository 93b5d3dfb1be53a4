/*
 * Records, deletes and lists exit requests for public-plate vehicles, all through one
 * ElrarelEntities context held by each instance. SaveAsync matches the request to a vehicle and
 * checks its license, tolls or tax image, and debt. It gathers every problem into one message. If
 * there are none, it inserts a record or revives the existing one, saves it in State 2 and then
 * stores the uploaded images and a tracking entry. Delete soft-deletes requests that are not in
 * State 2, GetPrintData builds a print projection, and GetAll and GetAllPolice return lists
 * filtered by security group or by State 2.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Models.Core;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using LogExtensions = Elrarel.Web.Share.ExtensionMethods.ExceptionExtensions;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CExitPublicPlate
    {
        /// <summary>
        /// One context per instance, created in the constructor and used by every method, so
        /// entities loaded by one call stay tracked for later calls on the same object.
        /// </summary>
        private ElrarelEntities db;

        public CExitPublicPlate()
        {
            db = new ElrarelEntities();
        }

        public async Task<ServiceResult> SaveAsync(ExitPublicPlateModel data)
        {
            // Runs before any try block, so a non-numeric PlateNo throws FormatException straight
            // to the caller. A null string converts to 0.
            int intPlate = Convert.ToInt32(data.PlateNo);
            var selectedVehicle = db.Vehicles.FirstOrDefault(x => x.VIN == data.VIN && x.PlateNo == intPlate);
            if (selectedVehicle == null)
                return ServiceResult.GetUnSuccessful("خودروی مورد نظر یافت نشد", null);

            // A missing license is collected as an error instead of returning at once, so the
            // caller sees every failed check together.
            var existVehicle = db.Licensing.Where(x => x.Vin == data.VIN && x.PlateNo == intPlate && x.LicenseStatusId == 2).FirstOrDefault();
            var err = new List<ErrorMessageViewModel>();

            if (existVehicle == null)
                err.Add(new ErrorMessageViewModel { ErrorMessage = "خودروی مورد نظر دارای پروانه فعالیت معتبر نمی باشد" });

            // Plates recognised by PlateIsFromFennodex go through the remote toll check. For other
            // plates the tax image is required, and the value "#" counts as no image supplied.
            if (VehiclesExtensions.PlateIsFromFennodex(data.PlateNo))
            {
                var cartollResult = await FennodexVehiclesService.CartollAsync(selectedVehicle.VIN);
                // Any ReturnValue other than 200 adds the toll error.
                if (Convert.ToInt32(cartollResult.ReturnValue) != 200)
                    err.Add(new ErrorMessageViewModel { ErrorMessage = "خودروی مورد نظر عوارض شهرداری را پرداخت نکرده است" });
            }
            else if (data.ExitPublicPlateTehranemanTaxImage == "#")
            {
                err.Add(new ErrorMessageViewModel { ErrorMessage = "تصویر مفاصاحساب عوارض برای پلاک غیر تهران اجباری است" });
            }

            // The debt inquiry runs for every plate, but it only adds an error when the inquiry
            // reports success with a non-zero amount. For example, 1500000 is formatted with "0,0"
            // and the invariant culture as "1,500,000".
            var debtResult = await FennodexVehiclesService.DebtInquiryAsync(selectedVehicle.PlateNo.ToString());
            if (debtResult.IsSuccessful && Convert.ToInt64(debtResult.ReturnValue) != 0)
            {
                err.Add(new ErrorMessageViewModel
                {
                    ErrorMessage = "خودروی مورد نظر دارای بدهی تهران من می باشد ( ریال " + Convert.ToInt64(debtResult.ReturnValue).ToString("0,0", CultureInfo.InvariantCulture) + ")"
                });
            }

            // Each message is followed by "<br/>", so two errors produce "A<br/>B<br/>".
            if (err.Count > 0)
            {
                var errMsg = "";
                foreach (var itm in err)
                    errMsg = errMsg + itm.ErrorMessage + "<br/>";

                return ServiceResult.GetUnSuccessful(errMsg, null);
            }

            data.VehicleId = selectedVehicle.VehicleId;

            // An existing record with the same plate and VIN is reused even if it was deleted,
            // with IsDeleted reset. A second request therefore never creates a duplicate row.
            var existExitPublicPlate = db.ExitPublicPlate.Where(x => x.PlateNo == intPlate && x.VIN == data.VIN).FirstOrDefault();
            var objExitPublicPlate = new ExitPublicPlate();
            if (existExitPublicPlate != null)
            {
                objExitPublicPlate = existExitPublicPlate;
                objExitPublicPlate.IsDeleted = false;
            }
            else
            {
                objExitPublicPlate.IsDeleted = false;
                objExitPublicPlate.CreateDate = DateTime.Now;
                objExitPublicPlate.State = 1;
                // The requester is only set when the record is created, so a reused record keeps
                // its first requester. GetAll filters on this name for groups 5 and 6.
                objExitPublicPlate.RequestByUserName = CurrentUser.CurrentUserInfo.UserName;
            }

            objExitPublicPlate.PlateNo = intPlate;
            objExitPublicPlate.VIN = data.VIN;
            objExitPublicPlate.VehicleId = data.VehicleId;
            // The shared assignments below run for both branches, so every saved request ends in
            // State 2 with AcceptByUser "System".
            objExitPublicPlate.State = 2;
            objExitPublicPlate.AcceptByUser = "System";
            objExitPublicPlate.LastChangeDate = DateTime.Now;

            // A new record is added, and a reused one is marked Modified so that all its columns
            // are written.
            if (existExitPublicPlate == null)
                db.ExitPublicPlate.Add(objExitPublicPlate);
            else
                db.Entry(objExitPublicPlate).State = EntityState.Modified;

            try
            {
                // SaveChanges returns the number of written entries. The images are stored only
                // after it succeeds, because they are keyed by ExitPublicPlateId, which a newly
                // added record carries once saved.
                var saveState = db.SaveChanges();
                if (saveState > 0)
                {
                    // The numeric third argument differs for each of the four uploads and
                    // separates the image kinds for the same record.
                    var ExitPublicPlateNationalCardImage = ImageUtilities.SaveImages(data.ExitPublicPlateNationalCardImage, objExitPublicPlate.ExitPublicPlateId, 129);
                    var ExitPublicPlateOwnerShipCertificateImage = ImageUtilities.SaveImages(data.ExitPublicPlateOwnerShipCertificateImage, objExitPublicPlate.ExitPublicPlateId, 130);
                    var ExitPublicPlatePowerOfAttorney = ImageUtilities.SaveImages(data.ExitPublicPlatePowerOfAttorneyImage, objExitPublicPlate.ExitPublicPlateId, 128);
                    var ExitPublicPlateTehranemanTaxImage = ImageUtilities.SaveImages(data.ExitPublicPlateTehranemanTaxImage, objExitPublicPlate.ExitPublicPlateId, 131);

                    // A missing license returns earlier with an error, so existVehicle is non-null
                    // whenever this point is reached.
                    if (existVehicle != null)
                    {
                        int state = 0;
                        // Task.Run is not awaited, so the tracking save does not delay the
                        // response. Its exceptions are not seen by this method.
                        Task.Run(async () =>
                        {
                            await CVehicleTracking.SaveTracking(new VehiclesTracking { State = state, VehicleId = existVehicle.VehicleId });
                        });
                    }

                    return ServiceResult.GetSuccessful("درخواست شما با موفقیت انجام شد", objExitPublicPlate);
                }

                return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد لطفا پس از برری صحت اطلاعات مجددا اقدام کنید", null);
            }
            catch (Exception ex)
            {
                LogExtensions.ElmahLog(ex, 0, 0);
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات لطفا مجددا اقدام کنید", null);
            }
        }

        /// <summary>
        /// Soft delete: the row stays, marked State 4 and IsDeleted. Requests in State 2 are
        /// refused.
        /// </summary>
        public ServiceResult Delete(int Id)
        {
            var exitPublicPlate = db.ExitPublicPlate.Where(x => x.ExitPublicPlateId == Id).FirstOrDefault();
            if (exitPublicPlate == null)
                return ServiceResult.GetUnSuccessful("مورد یافت نشد", null);

            if (exitPublicPlate.State == 2)
                return ServiceResult.GetUnSuccessful("درخواست تایید شده و قابل حذف نمی باشد", null);

            try
            {
                exitPublicPlate.State = 4;
                exitPublicPlate.IsDeleted = true;
                db.Entry(exitPublicPlate).State = EntityState.Modified;
                var saveResult = db.SaveChanges();
                if (saveResult > 0)
                    return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد", null);

                return ServiceResult.GetUnSuccessful("متاسفانه حذف انجام نشد", null);
            }
            catch (Exception ex)
            {
                LogExtensions.ElmahLog(ex, 0, 0);
                return ServiceResult.GetUnSuccessful("خطا در حذف رکورد ، لطفا مجددا اقدام کنید", null);
            }
        }

        /// <summary>
        /// Returns an anonymous object for printing, or null when either the request or its vehicle
        /// is not found.
        /// </summary>
        public object GetPrintData(int exitplate)
        {
            var dbExitPlate = db.ExitPublicPlate.Where(x => x.ExitPublicPlateId == exitplate).FirstOrDefault();
            if (dbExitPlate != null)
            {
                var vehicle = db.Vehicles.Where(x => x.VehicleId == dbExitPlate.VehicleId).FirstOrDefault();
                if (vehicle != null)
                {
                    return new
                    {
                        dbExitPlate.CreateDate,
                        vehicle.OwnerName,
                        Plate = VehiclesExtensions.Plate2HumanRead(vehicle.PlateNo),
                        vehicle.ChassisNo,
                        vehicle.EnginNo,
                        vehicle.OwnerNationalCode,
                        VehicleSystem = vehicle.System + " " + vehicle.StyleTip
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Groups in the first case list see every record, deleted ones included, with the
        /// requester's name. Groups 5 and 6 see only their own undeleted records. Any other group
        /// gets an empty list.
        /// </summary>
        public object GetAll(int plateNo)
        {
            var list = new List<ExitPublicPlateModel>();
            var query = db.ExitPublicPlate.AsQueryable();

            switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
            {
                case 1:
                case 2:
                case 7:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    list = query.Select(x => new ExitPublicPlateModel
                    {
                        CreateDate = x.CreateDate,
                        ExitPublicPlateId = x.ExitPublicPlateId,
                        PlateNo = x.PlateNo.ToString(),
                        State = x.State,
                        VIN = x.VIN,
                        VehicleId = x.VehicleId,
                        StrState = x.State == 2 ? "تایید شده" : x.State == 4 ? "حذف شده " : x.State == 1 ? "در حال بررسی " : x.State == 3 ? "رد شده  " : "نامشخص",
                        UserName = x.RequestByUserName
                    }).ToList();
                    break;
                case 5:
                case 6:
                    // Keeps rows where IsDeleted is false or null, because the column is nullable
                    // and a plain false test would drop the nulls.
                    list = query.Where(x => x.RequestByUserName == CurrentUser.CurrentUserInfo.UserName && (x.IsDeleted != true || x.IsDeleted == null))
                        .Select(x => new ExitPublicPlateModel
                        {
                            CreateDate = x.CreateDate,
                            ExitPublicPlateId = x.ExitPublicPlateId,
                            PlateNo = x.PlateNo.ToString(),
                            State = x.State,
                            VIN = x.VIN,
                            VehicleId = x.VehicleId,
                            StrState = x.State == 2 ? "تایید شده" : x.State == 4 ? "حذف شده " : x.State == 1 ? "در حال بررسی " : x.State == 3 ? "رد شده  " : "نامشخص"
                        }).ToList();
                    break;
            }

            // Runs in memory after ToList, so Plate2HumanRead does not have to be translated into
            // the database query.
            list.ForEach(x => x.PlateStr = VehiclesExtensions.Plate2HumanRead(x.PlateNo));
            return list;
        }

        public object GetAllPolice(int plateNo)
        {
            var list = new List<ExitPublicPlateModel>();
            // Lists only State 2 requests, whatever the user's group or the IsDeleted flag.
            var query = db.ExitPublicPlate.Where(p => p.State == 2).AsQueryable();

            list = query.Select(x => new ExitPublicPlateModel
            {
                CreateDate = x.CreateDate,
                ExitPublicPlateId = x.ExitPublicPlateId,
                PlateNo = x.PlateNo.ToString(),
                State = x.State,
                VIN = x.VIN,
                VehicleId = x.VehicleId,
                StrState = x.State == 2 ? "تایید شده" : x.State == 4 ? "حذف شده " : x.State == 1 ? "در حال بررسی " : x.State == 3 ? "رد شده  " : "نامشخص",
                UserName = x.RequestByUserName
            }).ToList();

            list.ForEach(x => x.PlateStr = VehiclesExtensions.Plate2HumanRead(x.PlateNo));
            return list;
        }
    }
}
