/*
 * Create, update, list, fetch and delete weighing-center records in the database, returning
 * ServiceResult values or anonymous projections. Each public method opens its own context, so no
 * tracked state is shared between calls. AddUpdateAsync checks the center code for duplicates
 * before writing, and GetAll and GetById return the same set of columns.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Weighbridge.Models;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;

namespace Elrarel.Weighbridge.Services
{
    public class CenterWeighingService
    {
        /// <summary>
        /// Each read of this property builds a new context, so every method reads it once into a
        /// local to keep its query and save on the same tracker.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task<ServiceResult> AddUpdateAsync(CenterWeighingModel data)
        {
            try
            {
                var db = DbInstance;

                var isNew = false;

                // The lookup by code runs before branching, so both branches can use it for the
                // duplicate check.
                var selectedItem = db.CenterWeighing.FirstOrDefault(p => p.CenterWeighingCode == data.CenterWeighingCode);
                if (data.CenterWeighingId == 0)
                {
                    if (selectedItem != null)
                       return ServiceResult.GetUnSuccessful("کد مرکز تکراری است");

                    data.InsertLog(CurrentUser.CurrentUserInfo.UserName);
                }
                else
                {
                    // On update, a match on the record's own id is allowed: editing id 5 keeping
                    // code A passes, but code A held by id 7 is rejected.
                    if (selectedItem != null && selectedItem.CenterWeighingId!=data.CenterWeighingId)
                        return ServiceResult.GetUnSuccessful("کد مرکز تکراری است");

                    // The row is reloaded by id because the code may be changing, so the lookup by
                    // code could miss it or return nothing.
                    selectedItem = db.CenterWeighing.FirstOrDefault(p => p.CenterWeighingId == data.CenterWeighingId);

                    data.UpdateLog(CurrentUser.CurrentUserInfo.UserName);
                }

                // An update whose id matches no row falls through here and is inserted as a new
                // row.
                if (selectedItem == null)
                {
                    selectedItem = new CenterWeighing();
                    isNew = true;
                }
                selectedItem.CenterWeighingCode = data.CenterWeighingCode;
                selectedItem.Name = data.Name;
                selectedItem.Address = data.Address;
                selectedItem.IsActive = data.IsActive;
                selectedItem.CompanyLicRequired = data.CompanyLicRequired;

                // Only new rows get the requesting user and creation time, so updates keep their
                // original values.
                if (isNew)
                {
                    selectedItem.RequestByUser = CurrentUser.CurrentUserInfo.UserName;
                    selectedItem.CreateDate = DateTime.Now;
                    db.CenterWeighing.Add(selectedItem);
                }

                // SaveChangesAsync returns the count of written entries, which is zero when
                // nothing changed.
                var result = await db.SaveChangesAsync();

                if (result > 0)
                    return ServiceResult.GetSuccessful("با موفقیت همراه بود", selectedItem.CenterWeighingId);

                // When no rows were written, this result carries no id.
                return ServiceResult.GetSuccessful("اطلاعات مورد نظر ذخیره نشد");

            }
            catch (Exception ex)
            {
                // Any exception is turned into an unsuccessful result carrying its message.
                return ServiceResult.GetUnSuccessful("اطلاعات مورد نظر ذخیره نشد", ex.Message);
            }


        }

        /// <summary>
        /// The query is deferred and runs only when the caller enumerates it, so callers can add
        /// filtering or paging first.
        /// </summary>
        public static IQueryable GetAll()
        {
            return (from p in DbInstance.CenterWeighing
                    select new
                    {
                        p.CenterWeighingId,
                        p.CenterWeighingCode,
                        p.Name,
                        p.Address,
                        p.IsActive,
                        p.CreateDate,
                        p.RegYear,
                        p.RegMonth,
                        p.RegDay,
                        p.RequestByUser,
                        p.DevCode,
                        p.DevDesc,
                        p.CompanyLicRequired
                    }).AsQueryable();
        }

        /// <summary>
        /// Returns null when no row matches, otherwise the same columns that GetAll projects.
        /// </summary>
        public static object GetById(int id)
        {
            var db = DbInstance;
            var selectedItem = db.CenterWeighing.FirstOrDefault(p => p.CenterWeighingId == id);
            if (selectedItem == null)
                return null;
            return new
            {
                selectedItem.CenterWeighingId,
                selectedItem.CenterWeighingCode,
                selectedItem.Name,
                selectedItem.Address,
                selectedItem.IsActive,
                selectedItem.CreateDate,
                selectedItem.RegYear,
                selectedItem.RegMonth,
                selectedItem.RegDay,
                selectedItem.RequestByUser,
                selectedItem.DevCode,
                selectedItem.DevDesc,
                selectedItem.CompanyLicRequired
            };
        }

        public static ServiceResult Delete(int id)
        {
            var db = DbInstance;
            var selectedItem = db.CenterWeighing.FirstOrDefault(p => p.CenterWeighingId == id);

            // A missing id gives an unsuccessful result instead of an exception.
            if (selectedItem == null)
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);

            db.CenterWeighing.Remove(selectedItem);

            var result = db.SaveChanges();

            return result > 0 ? ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS) : ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
        }
    }
}
