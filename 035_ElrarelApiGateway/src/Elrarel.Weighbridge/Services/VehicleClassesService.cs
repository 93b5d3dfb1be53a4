/*
 * Saves and lists vehicle classes, including each class's type id and permissible weight, on a new
 * context for each call. AddUpdateAsync looks up the class by its id and inserts or overwrites it,
 * then reports the id or the exception message through ServiceResult. GetAll returns the five
 * columns as a query that has not yet run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Weighbridge.Models;

namespace Elrarel.Weighbridge.Services
{
    public class VehicleClassesService
    {
        /// <summary>
        /// Every access creates a separate context, so the lookup, the add and the save must all
        /// use the one db variable for the change to be saved.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<ServiceResult> AddUpdateAsync(VehicleClasseModel data)
        {
            try
            {
                var db = DbInstance;
                bool isNew = false;
                // For example, id 12 with no matching row leads to a new entity that is given id
                // 12 from the caller, rather than an id chosen here.
                var selectedItem = db.VehicleClasses.FirstOrDefault(p => p.VehicleClassId == data.VehicleClassId);
                if (selectedItem == null)
                {
                    selectedItem = new Web.DAL.VehicleClasses();
                    isNew = true;
                }
                selectedItem.VehicleClassId = data.VehicleClassId;
                selectedItem.VehicleClassName = data.VehicleClassName;
                // The type id and the weight are copied as they are, with no check against
                // existing types or any range.
                selectedItem.VehicleClassTypeId = data.VehicleClassTypeId;
                selectedItem.PermissibleWeight = data.PermissibleWeight;
                selectedItem.IsActive = data.IsActive;
                // Only a row that was not found is added. Adding a tracked row again would change
                // what the context plans to save.
                if (isNew)
                {
                    db.VehicleClasses.Add(selectedItem);
                }
                var result = await db.SaveChangesAsync();
                // A positive count returns the class id. A count of zero returns a result without
                // the id, but still through GetSuccessful.
                if (result > 0)
                    return ServiceResult.GetSuccessful("با موفقیت همراه بود", selectedItem.VehicleClassId);
                return ServiceResult.GetSuccessful("اطلاعات مورد نظر ذخیره نشد");
            }
            catch (Exception ex)
            {
                // Any exception from the query or the save ends here, and only its message is
                // passed on in the result.
                return ServiceResult.GetUnSuccessful("اطلاعات مورد نظر ذخیره نشد", ex.Message);
            }
        }
        public static ServiceResult GetAll()
        {
            var db = DbInstance;
            // Nothing runs yet: the projection is sent to the database only when the caller
            // enumerates it, using the context created on the line above.
            var Data = db.VehicleClasses.Select(p =>
                new
                {
                    p.VehicleClassId,
                    p.VehicleClassName,
                    p.VehicleClassTypeId,
                    p.PermissibleWeight,
                    p.IsActive
                }).AsQueryable();
            var message = "با موقیت انجام شد";
            return ServiceResult.GetSuccessful(message, Data);
        }
    }
}
