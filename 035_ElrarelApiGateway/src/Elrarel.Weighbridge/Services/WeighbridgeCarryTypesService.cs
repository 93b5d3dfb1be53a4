/*
 * Saves and lists weighbridge carry type rows, which pair a title with a carry type id, using a
 * new context for each call. AddUpdateAsync finds the row by its id, creates it when absent,
 * copies in the caller's fields and saves. GetAll returns a deferred projection of the same four
 * fields wrapped in a ServiceResult.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Weighbridge.Models;

namespace Elrarel.Weighbridge.Services
{
    public class WeighbridgeCarryTypesService
    {
        /// <summary>
        /// The getter constructs a new context on every read, so state tracked in one method is
        /// never seen by another.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<ServiceResult> AddUpdateAsync(WeighbridgeCarryTypeModel data)
        {
            try
            {
                var db = DbInstance;
                bool isNew = false;
                // If no row matches the caller's id, selectedItem stays null and the branch below
                // starts a new row with that same id.
                var selectedItem = db.WeighbridgeCarryTypes.FirstOrDefault(p => p.WeighbridgeCarryTypeId == data.WeighbridgeCarryTypeId);
                if (selectedItem == null)
                {
                    selectedItem = new Web.DAL.WeighbridgeCarryTypes();
                    isNew = true;
                }
                selectedItem.WeighbridgeCarryTypeId = data.WeighbridgeCarryTypeId;
                selectedItem.Title = data.Title;
                // The title and the carry type id are stored as given, so a missing or empty title
                // is saved as is.
                selectedItem.CarryTypeId = data.CarryTypeId;
                selectedItem.IsActive = data.IsActive;
                if (isNew)
                {
                    // Only the new entity needs to be added. An existing one is already tracked,
                    // so its field changes are written by the save.
                    db.WeighbridgeCarryTypes.Add(selectedItem);
                }
                var result = await db.SaveChangesAsync();
                // For example, one row inserted gives a result of 1 and the success message with
                // the id. A row left unchanged can give 0, which returns the message alone.
                if (result > 0)
                    return ServiceResult.GetSuccessful("با موفقیت همراه بود", selectedItem.WeighbridgeCarryTypeId);
                return ServiceResult.GetSuccessful("اطلاعات مورد نظر ذخیره نشد");
            }
            catch (Exception ex)
            {
                // Exceptions are caught and returned as an unsuccessful result with the exception
                // message, so callers must check the result rather than catch errors.
                return ServiceResult.GetUnSuccessful("اطلاعات مورد نظر ذخیره نشد", ex.Message);
            }
        }
        public static ServiceResult GetAll()
        {
            var db = DbInstance;
            // The projection is built but not run. It runs when the caller enumerates it, so
            // failures happen there and not in GetAll.
            var Data = db.WeighbridgeCarryTypes.Select(p =>
                new
                {
                    p.WeighbridgeCarryTypeId,
                    p.Title,
                    p.CarryTypeId,
                    p.IsActive
                }).AsQueryable();
            var message = "با موقیت انجام شد";
            return ServiceResult.GetSuccessful(message, Data);
        }
    }
}
