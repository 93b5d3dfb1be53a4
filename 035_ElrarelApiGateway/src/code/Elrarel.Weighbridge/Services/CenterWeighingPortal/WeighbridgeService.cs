/*
 * Records weighbridge entries for a requesting company and serves them back as lists or composable
 * queries. AddAsync first runs validateRequest, which checks the date, the lookup ids, the model
 * rules, the vehicle, the driver and the requesting company in that order and returns the resolved
 * ids, and only then builds and saves a Weighbridges row. The read methods filter rows by
 * requesting user, plate or creation date and project them to anonymous types. The query methods
 * return IQueryable objects that the caller enumerates later. Each call gets its own context from
 * DbInstance, so no state is kept between calls.
 */
using Elrarel.Models;
using Elrarel.Models.Core;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Weighbridge.Models;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Weighbridge.Services
{
    using System.Data.Entity.Migrations;
    using PA.Framework;
    using System.Configuration;

    public class WeighbridgeService
    {
        /// <summary>
        /// Each read of this property builds a new ElrarelEntities context, so validateRequest and
        /// AddAsync query through separate contexts.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        #region متد های مورد نیاز برای استفاده در سایت

        /// <summary>
        /// Saves one weighbridge record only when validation succeeds, returning the new
        /// WeighbridgeId as ReturnValue; a failed validation result is returned to the caller
        /// unchanged.
        /// </summary>
        public static async Task<ServiceResult> AddAsync(WeighbridgeModel param, string requestByUserName)
        {
            try
            {
                var db = DbInstance;

                // Passing true means the requesting user name must belong to a company whose fleet
                // contains the vehicle.
                var r = validateRequest(param, requestByUserName, true);
                if (!r.IsSuccessful)
                    return r;

                // On success, ReturnValue holds the ValidateModel whose ids are copied onto the
                // new row below.
                var request = (ValidateModel)r.ReturnValue;
                var item = new Web.DAL.Weighbridges
                {
                    WeighbridgeGUID = Guid.NewGuid(),

                    CenterWeighingCode = param.CenterWeighingCode,
                    
                    WeighingDateTime = param.WeighingDateTime,
                    VehicleClassId = param.VehicleClassId,
                    PlateNo = param.PlateNo.ToInt32(),
                    DriverName = param.DriverName,
                    DriverNationalCode = param.DriverNationalCode,
                    CompanyName = param.CompanyName,
                    DriverMobileNumber = !param.DriverMobileNumber.IsNullOrEmptyOrWhiteSpace() ? param.DriverMobileNumber : "",

                    TotalWeight = param.TotalWeight,
                    WeighbridgeCarryTypeId = param.WeighbridgeCarryTypeId,
                    OriginAddress = param.OriginAddress,
                    DestinationAddress = param.DestinationAddress,
                    Overload = param.Overload,
                    ViolatingWeight = param.ViolatingWeight,
                    Vin = param.Vin,
                    RequestByUser = requestByUserName,

                    /*شرکت*/
                    LicensingId = request.LicensingId,
                    CompanyId = request.CompanyId,

                    /*راننده*/
                    DriverId = request.DriverId,

                    /*خودرو*/
                    VehicleId = request.VehicleId,

                    /*زمان ثبت*/
                    CreateDate = DateTime.Now,

                    /*مبداء و مقصد*/
                    OriginLat = param.OriginLat,
                    OriginLong = param.OriginLong,
                    DestinationLat = param.DestinationLat,
                    DestinationLong = param.DestinationLong
                };
                db.Weighbridges.Add(item);
                int result = await db.SaveChangesAsync();
                // SaveChangesAsync returns the number of affected rows, and after a save the
                // generated WeighbridgeId is available on the tracked entity.
                if (result > 0) return ServiceResult.GetSuccessful("با موفقیت همراه بود", item.WeighbridgeId);
                return ServiceResult.GetSuccessful("اطلاعات مورد نظر ذخیره نشد", null);
            }
            catch (Exception ex)
            {
                // Any exception from validation, entity construction or saving becomes an
                // unsuccessful result carrying only the exception message.
                return ServiceResult.GetUnSuccessful("اطلاعات مورد نظر ذخیره نشد", ex.Message);
            }
        }

        /// <summary>
        /// Runs checks in a fixed order and returns at the first failure, usually with a numeric
        /// code as ReturnValue (1, 651, 653, 655, 664, 665, 666); later checks rely on the vehicle
        /// and driver found by earlier ones.
        /// </summary>
        private static ServiceResult validateRequest(WeighbridgeModel data, string requestBy, bool byCompany)
        {
            var by = new ValidateModel();
            var db = DbInstance;
            // Only the date parts are compared, against server local time, so a weighing at 23:59
            // yesterday is rejected while one at 00:01 today passes.
            if (data.WeighingDateTime.Date != DateTime.Now.Date) return ServiceResult.GetUnSuccessful($"تاریخ توزین باید مربوط امروز باشد - {data.WeighingDateTime}");

            // AsNoTracking reads the lookup row without attaching it, since it is only checked for
            // existence.
            if (db.VehicleClasses.AsNoTracking().FirstOrDefault(p => p.VehicleClassId == data.VehicleClassId) == null) return ServiceResult.GetUnSuccessful("کلاس خودروی ارسال شده نا معتبر است");

            if (db.WeighbridgeCarryTypes.AsNoTracking().FirstOrDefault(p => p.WeighbridgeCarryTypeId == data.WeighbridgeCarryTypeId) == null) return ServiceResult.GetUnSuccessful("نوع محموله ارسال شده نامعتبر است");

            // The model's own rule errors are joined into one message, each followed by "<br/>",
            // and reported with code 1.
            var validated = data.Validate();

            var m1 = "";

            foreach (var r in validated)
            {
                m1 += r.ErrorMessage + "<br/>";
            }

            if (validated.Count > 0) return ServiceResult.GetUnSuccessful(m1, 1);

            // The code is checked by the length of its string form, so a value such as 1234567 (7
            // characters) passes and 123456 (6 characters) fails.
            if (!(data.CenterWeighingCode.ToString().Length == 7 || data.CenterWeighingCode.ToString().Length == 8)) return ServiceResult.GetUnSuccessful("کد مرکز توزین 7 یا 8 رقم است", 1);

            int intPlateNo = data.PlateNo.ToInt32();
            // The vehicle must match both the plate converted to int and the VIN exactly; a plate
            // matching another VIN is not found.
            var selectedVehicle = db.Vehicles.FirstOrDefault(p => p.PlateNo == intPlateNo && p.VIN == data.Vin);
            
            if (selectedVehicle == null) return ServiceResult.GetUnSuccessful($"خودرویی با پلاک VIN ارسال شده یافت نشد - {data.PlateNo} - {data.Vin}", 655);
            // Only a LicenseStatusId of 2 passes, the same value required of the driver and the
            // company below.
            if (selectedVehicle.LicenseStatusId != 2) return ServiceResult.GetUnSuccessful($"این خودرو دارای پروانه فعالیت معتبر نمی باشد - {data.PlateNo}", 655);
            // Only a deactivation record with no ActiveDate blocks the request; records that have
            // an ActiveDate set are ignored.
            var deactiveVehicles = db.DeActiveVehicles.FirstOrDefault(p => p.VehicleId == selectedVehicle.VehicleId && p.ActiveDate == null );
            if (deactiveVehicles != null)
                return ServiceResult.GetUnSuccessful($"خودروی مورد نظر در سیستم غیر فعال میباشد و شما اجازه ثبت داده نخواهید داشت - {data.PlateNo}", 653);
            by.VehicleId = selectedVehicle.VehicleId;

            /*بررسی مجاز بودن راننده*/
            var driver = db.DriverLicensing.FirstOrDefault(p => p.NationalCode== data.DriverNationalCode && p.LicenseStatusId == 2);

            // The driver is found by national code among licence rows whose LicenseStatusId is 2.
            if (driver == null) return ServiceResult.GetUnSuccessful($"پروانه اشتغال معتبر برای راننده وجود ندارد - {data.DriverNationalCode}", 665);

            // The driver must also hold an IsValid link to this exact vehicle, not just a valid
            // licence.
            var driverPermit = db.VehicleDrivers.FirstOrDefault(p => p.VehicleId == selectedVehicle.VehicleId && p.DriverId== driver.DriverId && p.IsValid == true);

            if (driverPermit == null) return ServiceResult.GetUnSuccessful($" راننده مورد نظر اجازه فعالیت بر روی این خودرو را نداردV{selectedVehicle.VehicleId}D{driver.DriverId}", 666);


            /*بررسی مجاز بودن شرکت*/
            if (byCompany)
            {
                // The company is matched by its UserName equal to the requesting user name.
                var company = db.Companies.AsNoTracking().FirstOrDefault(p=>p.UserName== requestBy);
                if (company == null) return ServiceResult.GetUnSuccessful($"شرکت بهره بردار برای این کاربر یافت نشد", 665);

                if (company.LicenseStatusId != 2) return ServiceResult.GetUnSuccessful($"دسترسی شما بابت صدور باربرگ مسدود شده است و یا اعتبار پروانه شما منقضی شده است", 651);

                // Fleet membership is read from the vwVehiclesCompaniesDrivers view by company and
                // vehicle id.
                var companyPermitForVehicle = db.vwVehiclesCompaniesDrivers.AsNoTracking().Any(p => p.CompanyId == company.CompanyId && p.VehicleId == selectedVehicle.VehicleId);

                if (!companyPermitForVehicle) return ServiceResult.GetUnSuccessful("این خودرو در لیست ناوگان شما وجود ندارد", 664);

                by.CompanyId = company.CompanyId;
            }
            else
            {
                by.CompanyId = 1;
            }

            // The returned model carries VehicleId and CompanyId set during these checks.
            return ServiceResult.GetSuccessful("", by);
        }

        /// <summary>
        /// Returns the caller's own records for one plate created on one day; CreateDate is
        /// truncated to its date, so createDate must have no time part or nothing matches.
        /// </summary>
        public static ServiceResult GetAllByPlateNo(string plateNo, DateTime createDate,string requestByUserName)
        {
            var db = DbInstance;
            int intPlateNo = plateNo.ToInt32();
            var result = db.Weighbridges.Where(p => p.PlateNo == intPlateNo && DbFunctions.TruncateTime(p.CreateDate) == createDate && p.RequestByUser == requestByUserName)
                .Select(p=>
                new
                {
                    p.WeighbridgeId,                   
                    p.CenterWeighingCode,                  
                    p.WeighingDateTime,
                    p.VehicleClassId,
                    p.PlateNo,
                    p.DriverName,
                    p.DriverNationalCode,
                    p.CompanyName,
                    p.DriverMobileNumber,
                    p.TotalWeight,
                    p.OriginAddress,
                    p.DestinationAddress,
                    p.OriginLat,
                    p.OriginLong,
                    p.DestinationLat,
                    p.DestinationLong,
                    p.Overload,
                    p.ViolatingWeight,
                    p.WeighbridgeCarryTypeId,
                    p.Vin,
                    p.CreateDate,
                    p.RequestByUser
                }).ToList();

            return ServiceResult.GetSuccessful("با موقیت انجام شد", result);
        }

        /// <summary>
        /// Pages through the caller's records; the OrderBy on WeighbridgeId gives Skip and Take a
        /// stable order, so skip 20, take 10 returns the 21st to 30th records by id.
        /// </summary>
        public static ServiceResult GetAll(int skip, int take, string requestByUserName)
        {
            var db = DbInstance;
            var message = "با موقیت انجام شد";
            var data = db.Weighbridges.Where(p => p.RequestByUser == requestByUserName).OrderBy(p => p.WeighbridgeId)
                .Skip(skip).Take(take)
                .Select(t => new
                {
                    t.WeighbridgeId,
                    t.CenterWeighingCode,
                    t.WeighingDateTime,
                    t.VehicleClassId,
                    t.PlateNo,
                    t.DriverName,
                    t.DriverNationalCode,
                    t.CompanyName,
                    t.DriverMobileNumber,
                    t.TotalWeight,
                    t.OriginAddress,
                    t.DestinationAddress,
                    t.Overload,
                    t.ViolatingWeight,
                    t.WeighbridgeCarryTypeId,
                    t.Vin,
                    t.CreateDate,
                    t.RequestByUser,
                    t.CompanyId,
                    t.LicensingId,
                    t.DriverId,
                    t.OriginLat,
                    t.OriginLong,
                    t.DestinationLat,
                    t.DestinationLong
                }).ToList();

            return ServiceResult.GetSuccessful(message, data);

        }
        #endregion

        #region متد های مورد نیاز برای استفاده در امنیت

        /// <summary>
        /// Builds an unexecuted query over weighbridge rows paged by id, optionally filtered by
        /// plate; the caller enumerates it.
        /// </summary>
        public static IQueryable GetInQuery(string plaqueValue, int top, int skip)
        {
            var db = DbInstance;
            // With lazy loading off, navigation properties on the returned entities are not
            // fetched when accessed.
            db.Configuration.LazyLoadingEnabled = false;

            var dataQuery = db.Weighbridges.OrderBy(p => p.WeighbridgeId).Skip(skip).Take(top).AsQueryable();

            // An empty or whitespace plate leaves the query unfiltered by plate.
            if (!plaqueValue.IsNullOrEmptyOrWhiteSpace())
            {
                var intPlateNo = plaqueValue.ToInt32();
                dataQuery = dataQuery.Where(x => x.PlateNo == intPlateNo);
            }

            return dataQuery;
        }
        /// <summary>
        /// Counts records per group of exact CreateDate (including time), requesting user and
        /// company name, within a date range.
        /// </summary>
        public static IQueryable GetSummaryByDate(DateTime? fromDate, DateTime? toDate)
        {

            var db = DbInstance;

            var data = db.Weighbridges.GroupBy(p => new { p.CreateDate, p.RequestByUser, p.CompanyName }).Select(p => new
            {
                p.Key.RequestByUser,
                p.Key.CompanyName,
                p.Key.CreateDate,
                cnt = p.Count()
            });
            // With no dates given, the range runs from today at midnight to the same clock time
            // tomorrow, e.g. a call at 14:30 covers 00:00 today to 14:30 tomorrow.
            if (!fromDate.HasValue) fromDate = DateTime.Now.Date;
            if (!toDate.HasValue) toDate = DateTime.Now.AddDays(1);

            // The range is applied to the group keys after grouping; the query still runs on the
            // database when enumerated.
            data = data.Where(x => x.CreateDate >= fromDate && x.CreateDate <= toDate).AsQueryable();
            return data;
        }

        /// <summary>
        /// Returns a query of weighbridge rows joined to the vehicle class name and carry type
        /// title through navigation properties, filtered by plate and creation date range.
        /// </summary>
        public static IQueryable GetInQuery2(string plaqueValue, DateTime? fromDate, DateTime? toDate, string fromTime, string toTime)
        {
            var db = DbInstance;
            var data = db.Weighbridges.Select(p => new
            {
                p.WeighbridgeId,
                p.CenterWeighingCode,
                p.WeighingDateTime,
                p.PlateNo,
                p.DriverName,
                p.DriverNationalCode,
                p.CompanyName,
                p.DriverMobileNumber,
                p.TotalWeight,
                p.OriginAddress,
                p.DestinationAddress,
                p.Overload,
                p.ViolatingWeight,
                p.WeighbridgeCarryTypeId,
                p.Vin,
                p.CreateDate,
                p.RequestByUser,
                VehicleTypeName = p.VehicleClasses.VehicleClassName,
                CargoType = p.WeighbridgeCarryTypes.Title

            })
                .AsQueryable();

            if (!plaqueValue.IsNullOrEmptyOrWhiteSpace())
            {
                var intPlateNo = plaqueValue.ToInt32();
                data = data.Where(x => x.PlateNo == intPlateNo);
            }
            // Same defaults as GetSummaryByDate: midnight today up to the current time plus one
            // day.
            if (!fromDate.HasValue) fromDate = DateTime.Now.Date;
            if (!toDate.HasValue) toDate = DateTime.Now.AddDays(1);
            data = data.Where(x => x.CreateDate >= fromDate && x.CreateDate <= toDate).AsQueryable();
            // Both date columns of the projection are passed through the SetFullDate extension
            // before the query is returned.
            return data.SetFullDate(p => p.WeighingDateTime).SetFullDate(p => p.CreateDate);
        }
        #endregion

    }
}
