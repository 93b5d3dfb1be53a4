/*
 * Motorcycle registration and traffic-log endpoints backed by the entity context. Register logs
 * the request and validates it, then maps the incoming fields onto a MotorcycleLicensing entity
 * and wraps that in a view model. TrafficLog validates one trip record, inserts it as a
 * TrafficLogs row and returns its delivery and traffic ids. TrafficLogCount counts a user's saved
 * rows within either a transaction-time window or a send-time window. Failures while saving or
 * counting are raised to ELMAH and reported as an unsuccessful result carrying 500.
 */
using Elrarel.MotorcycleProxy.Model;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.ApisInfrastructure;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Swagger.Models;
using MotorcycleProxy.Services;
using System;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using Elmah;
using FromBodyAttribute = System.Web.Http.FromBodyAttribute;
using HttpGetAttribute = System.Web.Http.HttpGetAttribute;
using HttpPostAttribute = System.Web.Http.HttpPostAttribute;

namespace Elrarel.Web.Swagger.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class MotorcyclesController : ApiController
    {
        /// <summary>
        /// Every read constructs a new context, so each action captures it once in a local and uses
        /// that one instance for its work.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>
        /// ارسال اطلاعات موتور سیکلت
        /// </summary>
        /// <param name="motorcycleParam">انواع مدل زبانه</param>
        /// <remarks>
        ///     انواع مدل زبانه یکپارچه
        /// </remarks>
        /// <response code="200">مقادیر متغیر همگی زیر مجموغه ساختار دادگان هستند.</response>
        [HttpPost]
        public async Task<ServiceResult> Register([FromBody] MotorcycleModel motorcycleParam)
        {

            #region Insert monitoring Log
            // The requester is taken from the per-request Items entry when the pipeline set one,
            // and from RequestByUser in the body otherwise.
            var httpUser = HttpContext.Current.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME.Trim()];
            string requestByUser = httpUser == null ? motorcycleParam.RequestByUser : httpUser.ToString();
            // The log is written before validation, so rejected requests are recorded too.
            motorcycleParam.InsertLog(requestByUser);
            #endregion

            // Validate returns null when the model passes; any non-null value is sent back as the
            // data of the unsuccessful result.
            var requiredFieldsErr = motorcycleParam.Validate();
            if (requiredFieldsErr != null)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, requiredFieldsErr);
            // Several fields are renamed on the way in: FleetOwnershipId becomes OwnerShipType,
            // CompanyNationalCode becomes NationalId, BirthProvinceId becomes BirthStateId and
            // SoldiershipStatusId becomes MilitaryServiceStatusId. PlateNo goes through
            // ToInt32(false), and InsuranceDate and BirthDate go through ToMiladiDateTime, while
            // AccountBirthDate is copied unchanged. RequestDate is set to server local time, and
            // AcceptByUser is always "Service".
            var dbItem = new MotorcycleLicensing
            {
                Vin = motorcycleParam.Vin,
                PlateNo = motorcycleParam.PlateNo.ToInt32(false),
                Capacity =  motorcycleParam.Capacity,
                EngineNumber = motorcycleParam.EngineNumber,
                ChassisNumber = motorcycleParam.ChassisNumber,
                InsuranceNumber =  motorcycleParam.InsuranceNumber,
                InsuranceDate = motorcycleParam.InsuranceDate.ToMiladiDateTime(),
                OwnerShipType = motorcycleParam.FleetOwnershipId,
                NationalCode =  motorcycleParam.NationalCode,
                BirthDate = motorcycleParam.BirthDate.ToMiladiDateTime(),
                DegreeEducationId = motorcycleParam.EducationDegreeId,
                SacrificialStatusId = motorcycleParam.SacrificeStatusId,
                PhysicalConditionId = motorcycleParam.PhysicalConditionId,
                MilitaryServiceStatusId = motorcycleParam.SoldiershipStatusId,
                OrganizationName = motorcycleParam.OrganizationName,
                NationalId = motorcycleParam.CompanyNationalCode,
                PhoneNumber =  motorcycleParam.PhoneNumber,
                MobileNumber =  motorcycleParam.MobileNumber,
                Email =  motorcycleParam.Email,
                BirthCityId = motorcycleParam.BirthCityId,
                BirthStateId = motorcycleParam.BirthProvinceId,
                RequestDate = DateTime.Now,
                RequestByUser = requestByUser,
                AccountNationalCode = motorcycleParam.AccountNationalCode,
                AccountCardNumber = motorcycleParam.AccountCardNumber ,
                AccountShebaNo =  motorcycleParam.AccountShebaNo,
                AccountIsOwner = motorcycleParam.AccountIsOwner,
                AccountBirthDate = motorcycleParam.AccountBirthDate,
                InsuranceId = motorcycleParam.InsuranceCompanyId,
                PostalCode =  motorcycleParam.PostalCode,
                MotorcycleOwnerUsername =  motorcycleParam.MotorcycleOwnerUsername,
                Tip =  motorcycleParam.Tip,
                Type =  motorcycleParam.Type,
                System = motorcycleParam.System ,
                UsageID = motorcycleParam.MotorcycleUsageId,
                Color =  motorcycleParam.Color,
                FullName =  motorcycleParam.FullName,
                EngineTypeId =  motorcycleParam.MotorcycleEngineTypeId,
                DriverInsuranceType =  motorcycleParam.InsuranceTypeId,
                DriverInsuranceCompany =  motorcycleParam.InsuranceOrganizationId,
                DriverInsuranceNumber =  motorcycleParam.DriverInsuranceNumber,
                DrivingLicenseValidationPeriodId = motorcycleParam.DrivingLicenseValidationPeriodId,
                AcceptByUser = "Service" };



            // The view model pairs the entity with the request's Model value. It uses FullName as
            // the driver name and carries the resolved requester.
            var model = new MotorcycleLicensingViewModel
            {
                MotorcycleLicensing = dbItem,
                Model = motorcycleParam.Model,
                DriverFullName = motorcycleParam.FullName,
                RequestedByUser = requestByUser
            };

            ExternalServices service = new ExternalServices();

            return null;
        }

        /// <summary>
        /// درج اطلاعات سینما تردد زیر وزن
        /// </summary>
        /// <param name="log">انواع مدل zabanech</param>
        /// <remarks>
        ///     انواع مدل زبانه یکپارچه
        /// </remarks>
        /// <response code="200">مقادیر متغیر همگی زیر مجموغه ساختار دادگان هستند.</response>
        [HttpPost]
        public async Task<ServiceResult> TrafficLog(TrafficLogModel log)
        {

            // The source of the user is chosen by comparing the trimmed key constant with the
            // literal "Username", not by checking whether an Items entry exists. When they differ,
            // the Items entry is read and must be present for ToString to succeed; when they are
            // equal, the body's RequestByUser is used.
            var user = SharedConsts.ApisInfrastructureSharedConsts.USERNAME.Trim() != "Username"
                ? HttpContext.Current.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME.Trim()].ToString()
                : log.RequestByUser;

            // Logging depends on a system setting and runs before validation, so invalid records
            // are logged when the setting is on.
            if (SystemSettings.MotorTrafficEnableLog)
                log.InsertLog(user);

            #region Save
            var db = DbInstance;
            // As in Register, null means the record passed validation and any other value is
            // returned as the error data.
            var validateResult = log.Validate();
            if (validateResult != null)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, validateResult);

            // This mapping, including Convert.ToInt32 on PlateNo, runs before the try block, so an
            // exception raised here is not caught by the handler below. CreateDate records the
            // server's receive time, separate from the client's TransactionDateTime;
            // TrafficLogCount can filter on either one.
            var newLog = new TrafficLogs
            {
                DeliveryId = log.DeliveryId,
                ProvinceId = log.ProvinceId,
                CityId = log.CityId,
                PlateNo = Convert.ToInt32(log.PlateNo),
                Vin = log.Vin,
                NationalCode = log.NationalCode,
                SourceLat = log.SourceLat,
                SourceLong = log.SourceLong,
                DestLat = log.DestLat,
                DestLong = log.DestLong,
                Distance = log.Distance,
                Amount = log.Amount,
                TransactionDateTime = log.TransactionDateTime,
                RequestByUser = user,
                CreateDate = DateTime.Now,
                FirstName = log.FirstName,
                LastName = log.LastName,
            };
            db.TrafficLogs.Add(newLog);
            try
            {
                // SaveChangesAsync returns the number of written entries, so a value above zero
                // means the row was stored. TrafficId is read after the save.
                int saveResult = await db.SaveChangesAsync();
                if (saveResult > 0)
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new { deliveryId = newLog.DeliveryId, trafficId = newLog.TrafficId });
            }
            catch (Exception e)
            {
                // ELMAH records the exception with the current request context before the generic
                // 500 result is returned.
                ErrorSignal.FromCurrentContext().Raise(e);
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 500);
            }

            // This return is reached only when the save finished without an exception but reported
            // zero written entries.
            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 500);
            #endregion
        }


        /// <summary>
        /// اطلاع گیری از آمار تردد های ثبت شده
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> TrafficLogCount(string requestByUser, DateTime? TransactionDateTimeFrom, DateTime? TransactionDateTimeTo, DateTime? SentDateTimeFrom, DateTime? SentDateTimeTo)
        {
            // This check runs before the Items override below, so callers must send requestByUser
            // even when the pipeline supplies a username.
            if (requestByUser == null)
                return ServiceResult.GetUnSuccessful("نام کاربری ارسال نشده است");

            if (TransactionDateTimeFrom != null || TransactionDateTimeTo != null)
                ServiceResult.GetUnSuccessful("یا از زمان تراکنش استفاده نمایید و یا از زمان ارسال داده ها");

            if (SentDateTimeFrom != null || SentDateTimeTo != null)
                ServiceResult.GetUnSuccessful("یا از زمان تراکنش استفاده نمایید و یا از زمان ارسال داده ها");

            if ((TransactionDateTimeFrom != null || TransactionDateTimeTo != null) && (SentDateTimeFrom != null || SentDateTimeTo != null))
                ServiceResult.GetUnSuccessful("یا از زمان تراکنش استفاده نمایید و یا از زمان ارسال داده ها");

            var httpUser = HttpContext.Current.Items[SharedConsts.ApisInfrastructureSharedConsts.USERNAME.Trim()];
            // A username in the per-request Items entry replaces the value from the query.
            requestByUser = httpUser == null ? requestByUser : httpUser.ToString();

            var db = DbInstance;
            try
            {
                int result = 0;
                // The window is chosen by which upper bound is present, and both bounds are
                // inclusive. If both TransactionDateTimeTo and SentDateTimeTo are given, the
                // second count overwrites the first, so only the send-time count is returned. If
                // neither is given, no query runs and the result stays 0.
                if (TransactionDateTimeTo != null)
                    result = db.TrafficLogs.Count(p => p.RequestByUser == requestByUser && (p.TransactionDateTime >= TransactionDateTimeFrom && p.TransactionDateTime <= TransactionDateTimeTo));
                if (SentDateTimeTo != null)
                    result = db.TrafficLogs.Count(p => p.RequestByUser == requestByUser && (p.CreateDate >= SentDateTimeFrom && p.CreateDate <= SentDateTimeTo));
                // The count is returned as the data of a successful result, even when it is 0.
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result);
            }
            catch (Exception e)
            {
                // A failed count query is logged to ELMAH and reported as unsuccessful with 500.
                ErrorSignal.FromCurrentContext().Raise(e);
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, 500);
            }
        }
    }
}
