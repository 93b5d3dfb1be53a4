/*
 * Returns the last stored Symfa status of a vehicle in the ValsaVan database, found by VIN and
 * plate number, with the status name read from the vwVehicle view.
 */
namespace Elrarel.Customize.Fennodex.Services
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Elrarel.Share;
    using Elrarel.ValsaVanAPIProxy.Models;
    using Elrarel.Web.Share;

    public static class FennodexVehiclesDbService
    {
        /// <summary>
        /// Each access opens a new context; SymfaStatusAsync reads it once.
        /// </summary>
        private static ValsaVanEntities DbInstance
        {
            get
            {
                var db = new ValsaVanEntities();
                return db;
            }
        }

        /// <summary>
        /// وضعیت سیمفای خودروی ثبت شده در تهران من (آخرین استعلام ذخیره شده)
        /// </summary>
        public static async Task<ServiceResult> SymfaStatusAsync(string vin, string plateNo)
        {
            var db = DbInstance;
            // plateNo must be numeric text. Convert.ToInt64 gives 0 for null and throws on other
            // text, and that exception is not caught here.
            long longPlateNo = Convert.ToInt64(plateNo);

            var selectedVehicle = db.ApplicantVehicles.FirstOrDefault(p => p.Vin == vin && p.PlateNo == longPlateNo);
            if (selectedVehicle == null) return ServiceResult.GetUnSuccessful("خودرو در تهران من یافت نشد");
            if (!selectedVehicle.SymfaStatusCode.HasValue) return ServiceResult.GetUnSuccessful("وضعیت سیمفای خودرو در تهران من ثبت نشده است");

            // The view row is optional: if none matches, StatusName is null but the stored code is
            // still returned as a success.
            var selectedView = db.vwVehicle.FirstOrDefault(p => p.VIN == vin && p.PlateNo == longPlateNo);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, new SymfaResultModel
            {
                Status = selectedVehicle.SymfaStatusCode.Value,
                StatusName = selectedView?.SymfaStatus
            });
        }
    }
}
