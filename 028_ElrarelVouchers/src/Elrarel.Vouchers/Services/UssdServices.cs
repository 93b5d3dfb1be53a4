/*
 * Exposes the read-only lookups and voucher queries used by the USSD voucher endpoints, each
 * wrapping its result or an exception message in a ServiceResult. Every method reads DbInstance
 * once, so each call works on its own new Entity Framework context and no state is shared between
 * calls. Most methods hand back a projected query that has not been run yet. RequestVouchers and
 * RequestVouchersCount apply the same filters, so a caller can fetch the total with the second and
 * then page through it with the first.
 */
using Elrarel.Share;
using System;
using System.Collections.Generic;
using Elrarel.Vouchers.Models;
using System.Linq;
using System.Web.Http;
using Elrarel.Web.DAL;
using System.Threading.Tasks;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using Elrarel.Share.Extensions;

namespace Elrarel.Vouchers.Services
{
    public class UssdServices
    {
        /// <summary>
        /// Each read builds a new ElrarelEntities, so a method must keep the instance in a local;
        /// reading the property twice would give two separate contexts.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
            

        public static ServiceResult VoucherGoods()
        {
            try
            {
                // The query below is returned without being run, so this try/catch only covers
                // building it; database errors surface later, when the result is enumerated.
                var context = DbInstance;

                var res = context.VoucherGoods.AsQueryable().Select(p => new { p.VoucherGoodId, Description = p.Title });
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        public static ServiceResult UssdVoucherGoods()
        {
            try
            {
                // Only goods whose ids are in this fixed set are offered on the USSD menu; the
                // order of the array does not set the order of the rows returned.
                int[] ids = new int[] { 4, 2, 3, 8, 12};
                var context = DbInstance;

                var res = context.VoucherGoods.AsQueryable().Where(p => ids.Contains(p.VoucherGoodId)).Select(p => new { p.VoucherGoodId, Description = p.Title });
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        public static ServiceResult GoodsOnVoucher([FromUri] int voucherInformationId)
        {
            try
            {
                var context = DbInstance;

                // The view is filtered by the voucher id from the URI, so an unknown id gives an
                // empty sequence rather than an error.
                var res = context.vwSelectedGoodsInVoucher
                    .Where(p => p.VoucherInformationId == voucherInformationId).Select(p=> new { p.VoucherInformationId, p.VoucherGoodId, p.Description});
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        public static object VoucherTimes()
        {
            try
            {
                var context = DbInstance;
                // Sorting by RecordOrder fixes the menu order of the time slots independent of
                // their ids.
                var res = context.VoucherTimes.OrderBy(p => p.RecordOrder).Select(p => new { p.VoucherTimeId, Description = p.Title });
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        public static object VoucherRegions()
        {
            try
            {
                var list = new List<RegionsModel>();
                // Builds regions 1 to 22 whose Description is just the number, for example
                // RegionID 5 gets Description "5"; no database is read.
                for (int i = 1; i < 23; i++)
                {
                    var model = new RegionsModel();
                    model.RegionID = i;
                    model.Description = i.ToString();
                    list.Add(model);
                }
                // Region 23 is appended last with a fixed text label instead of a number.
                var model2 = new RegionsModel();
                model2.RegionID = 23;
                model2.Description = "خارج از مناطق تهران";
                list.Add(model2);
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded,list,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        public static ServiceResult Vehicles([FromUri] string Plate)
        {
            try
            {
                // Convert.ToInt32 turns a null Plate into 0 and throws on non-numeric or
                // out-of-range text, which the catch turns into an unsuccessful result.
                int intPlate = Convert.ToInt32(Plate);
                var context = DbInstance;

                // Keeps vehicles whose IsDeleted is not true and whose LicenseStatusId equals 2;
                // the plate must match the number exactly.
                var res = context.vwVehicles.Where(p => p.IsDeleted != true  &&  p.PlateNo== intPlate && p.LicenseStatusId==2  ).Select(p => new { p.VehicleId, p.OwnerName, p.System, UsageName = p.VehicleFriendlyUsageName, style = p.StyleTip, p.Color });
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        public static ServiceResult VehiclesByNCode([FromUri] string NCode)
        {
            try
            {
                var context = DbInstance;
                List<PlatesModel> PlatesList = new List<PlatesModel>();
                // ToList runs the query here, so unlike the other lookups this one reads the
                // database inside the try.
                var plates = context.Vehicles.Where(p => p.OwnerNationalCode == NCode && p.IsDeleted == false).ToList();
                foreach (var plate in plates)
                {
                    // Convert.ToInt32 throws if a stored plate exceeds the int range, and that
                    // exception fails the whole call.
                    PlatesList.Add(new PlatesModel { Plate = Convert.ToInt32(plate.PlateNo) });
                }

                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, PlatesList,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        public static ServiceResult RequestVouchers(RequestVouchersModel context)
        {
            try
            {
                // A null model falls back to defaults: no id filter, plate 0, take 100 and skip 0.
                int VoucherInformationId = (context == null ? -1 : context.VoucherInformationId);
                // plate is never null at this point, so the plate filter further down is always
                // applied; long.Parse throws on a missing or non-numeric Plate, which the catch
                // reports.
                long? plate = context == null ? 0 : long.Parse(context.Plate);
                System.DateTime voucherDate = (context == null ? System.DateTime.Today.AddYears(-100) : context.VoucherDate);
                int take = (context == null ? 100 : context.Take);
                int skip = (context == null ? 0 : context.Skip);

                var db = DbInstance;

                var data = db.vwVoucherInformations.AsQueryable();
                // The date filter is only added when the year is greater than 1390; dates with a
                // smaller year leave every date in the result.
                if (voucherDate.Year > 1390)
                {
                    data = data.Where(p => p.VoucherDate == voucherDate);
                }
                if (plate != null) data = data.Where(p => p.PlateNo == plate);
                // Zero or negative ids skip the id filter, which is how the -1 default for a null
                // model turns it off.
                if (VoucherInformationId > 0) data = data.Where(p => p.VoucherInformationId == VoucherInformationId);
                // Rows are sorted newest id first before paging, so skip 20 and take 10 return the
                // 21st to 30th most recent vouchers.
                var res = data.Select(p => new
                {
                    p.VoucherInformationId,
                    Plate = p.PlateNo,
                    p.RequestedByUserName,
                    p.SenderPhone,
                    p.DriverPhoneNumber,
                    ComanyName = p.CompanyName,
                    p.StartTimeID,
                    p.EndTimeID,
                    p.SenderRegionID,
                    p.VoucherDate,
                }).OrderByDescending(p => p.VoucherInformationId).Skip(skip).Take(take);
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        /// <summary>
        /// Uses the same defaults and filters as RequestVouchers but no paging, so Count is the
        /// total that the paged query draws from.
        /// </summary>
        public static ServiceResult RequestVouchersCount(RequestVouchersModel context)
        {
            try
            {
                int VoucherInformationId = (context == null ? -1 : context.VoucherInformationId);
                long? plate = context == null ? 0 : long.Parse(context.Plate);
                System.DateTime voucherDate = (context == null ? System.DateTime.Today.AddYears(-100) : context.VoucherDate);

                var db = DbInstance;

                var data = db.vwVoucherInformations.AsQueryable();
                if (voucherDate.Year > 1390)
                {
                    data = data.Where(p => p.VoucherDate == voucherDate);
                }
                if (plate != null) data = data.Where(p => p.PlateNo == plate);
                if (VoucherInformationId > 0) data = data.Where(p => p.VoucherInformationId == VoucherInformationId);
                var res = data.Select(p => new
                {
                    p.VoucherInformationId,
                    Plate = p.PlateNo,
                    p.RequestedByUserName,
                    p.SenderPhone,
                    p.DriverPhoneNumber,
                    ComanyName = p.CompanyName,
                    p.StartTimeID,
                    p.EndTimeID,
                    p.SenderRegionID,
                    p.VoucherDate,
                });

                // Count runs the query here, inside the try; the projection does not change the
                // number of rows.
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, new RecordsCountModel() { Count = res.Count() },
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
        public static async Task<ServiceResult> CreateByUssd(UssdVoucherModel context)
        {
            return null;
        }
        public static ServiceResult UssdCheckVoucherPlate([FromUri] long plate)
        {
            try
            {
                var db = DbInstance;
                // Counts today's vouchers for the plate whose VoucherStateId is 1, comparing only
                // the date part of VoucherDate; COUNT always yields one row, so the result is 0
                // when nothing matches.
                var msub = "select count(1) from voucher.VoucherInformations with (nolock) where PlateNo=@plate and CAST(VoucherDate as date)=@voucherDate  and VoucherStateId=1";
                var res = db.Database.SqlQuery<int>(msub,
                    new SqlParameter("@plate", plate),
                    new SqlParameter("@voucherDate", DateTime.Now.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture))).FirstOrDefaultAsync().Result;
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, res,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        public static ServiceResult UssdDecrypt([FromUri] string plate)
        {
            try
            {
                // Turns the plate text into an int with the ToInt32 extension and passes it to
                // Plate2HumanRead; a null or unparsable plate throws, and the catch returns its
                // message.
                var plateFinallyResultString = plate.ToInt32().Plate2HumanRead();
                return ServiceResult.GetSuccessful(Resources.Message.OperationSucceeded, plateFinallyResultString,
                    Resources.Message.SystemMessage);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }
    }
}
