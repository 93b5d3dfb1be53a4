/*
 * Saves and lists vehicle class type rows, each call working on a new data context taken from
 * DbInstance. AddUpdateAsync looks a row up by the caller's id, then either inserts it or
 * overwrites it, and wraps the outcome in a ServiceResult. GetAll returns a projection that does
 * not run until the caller enumerates it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Weighbridge.Models;

namespace Elrarel.Weighbridge.Services
{
    public class VehicleClasseTypesService
    {
        /// <summary>
        /// Each read builds a new context, so each method reads it once into db and does all its
        /// work on that single instance.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<ServiceResult> AddUpdateAsync(VehicleClassTypeModel data)
        {
            try
            {
                var db = DbInstance;
                bool isNew = false;
                // The key comes from the caller: if id 5 is found, that tracked row is edited; if
                // id 5 is missing, a new row is created and given id 5 below.
                var selectedItem = db.VehicleClassTypes.FirstOrDefault(p => p.VehicleClassTypeId == data.VehicleClassTypeId);
                if (selectedItem == null)
                {
                    selectedItem = new Web.DAL.VehicleClassTypes();
                    isNew = true;
                }
                selectedItem.VehicleClassTypeId = data.VehicleClassTypeId;
                selectedItem.VehicleClassTypeName = data.VehicleClassTypeName;
                selectedItem.IsActive = data.IsActive;
                if (isNew)
                {
                    // Only new rows are added here. A found row is already tracked, so setting its
                    // fields is enough for SaveChangesAsync to write them.
                    db.VehicleClassTypes.Add(selectedItem);
                }
                var result = await db.SaveChangesAsync();
                // The result counts written rows. An update that sets every value to what it
                // already was can write zero rows and take the second return, which carries no id.
                if (result > 0)
                    return ServiceResult.GetSuccessful("با موفقیت همراه بود", selectedItem.VehicleClassTypeId);
                return ServiceResult.GetSuccessful("اطلاعات مورد نظر ذخیره نشد");
            }
            catch (Exception ex)
            {
                // Failures in the lookup or the save come back as an unsuccessful result with the
                // exception message, so nothing is thrown to the caller.
                return ServiceResult.GetUnSuccessful("اطلاعات مورد نظر ذخیره نشد", ex.Message);
            }
        }
        public static ServiceResult GetAll()
        {
            var db = DbInstance;
            // The query is deferred: it runs against this method's context only when the caller
            // enumerates Data, so database errors appear at that point.
            var Data = db.VehicleClassTypes.Select(p =>
                new
                {
                    p.VehicleClassTypeId,
                    p.VehicleClassTypeName,
                    p.IsActive
                }).AsQueryable();
            var message = "با موقیت انجام شد";
            return ServiceResult.GetSuccessful(message, Data);
        }
    }
}
