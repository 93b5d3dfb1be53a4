using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Utcms.CartableServices.Models;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;

namespace Elrarel.Utcms.CartableServices.Services
{
    public class CartableDbWrapperService
    {
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        public static async Task<ServiceResult> SaveCartableVehicleDetailsAsync(Cartable_VehicleLicenseDbResponseModel param)
        {
            if(param.Obj == null)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم",false);
            }

            using(ElrarelEntities db = DbInstance)
            {
                if(!db.CartableVehiclesFullDetails.Any(p => p.LicenseId == param.Obj.LicenseId))
                {
                    db.CartableVehiclesFullDetails.Add(param.Obj.MapAndClone<CartableVehiclesFullDetails>());
                    await db.SaveChangesAsync().ConfigureAwait(false);
                }

                if (!param.Obj.DriversListJson.IsNullOrEmptyOrWhiteSpace())
                {
                    await SaveCartableDriversVehiclesDetailsAsync(JsonConvert.DeserializeObject<List<Cartable_VehicleDriversDetailsModel>>(param.Obj.DriversListJson),param.Obj.PlateNo.Value);
                }
            }

            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
        }

        public static async Task<ServiceResult> SaveCartableDriversVehiclesDetailsAsync(List<Cartable_VehicleDriversDetailsModel> param,int plateNo)
        {
            if (param.Count == 0)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }

            using (ElrarelEntities db = DbInstance)
            {
                foreach (var item in param)
                {
                    if (!(await db.CartableDriversVehiclesDetails.AnyAsync(p => p.DriverNationalCode == item.NationalCode 
                    && p.PlateNo == plateNo).ConfigureAwait(false)))
                    {
                        db.CartableDriversVehiclesDetails.Add(new CartableDriversVehiclesDetails
                        {
                            ModifyDateStr = item.ModifyDateStr,
                            ModifyDate = item.ModifyDate,
                            Status = item.Status,
                            PlateNo = plateNo,
                            DriverNationalCode = item.NationalCode
                        });
                    }
                }

                if(await db.SaveChangesAsync().ConfigureAwait(false) > 0)
                {
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
                }
            }

                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_Added, null, "پيام سيستم", false);
        }
    }
}
