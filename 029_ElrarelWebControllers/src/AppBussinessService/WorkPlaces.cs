/*
 * Static data-access helpers for workplaces and for assigning workplaces to user names, each
 * method creating its own ElrarelEntities context so no state is shared between calls. Read
 * methods return lists or anonymous objects typed as object. Write methods return ServiceResult
 * success or failure messages, and any exception raised inside their try block is logged through
 * ElmahLog and turned into a failure result.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.Controllers.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CWorkPlaces
    {
        public static async Task<object> InQuery(string searchValue)
        {
            var DbInstance = new ElrarelEntities();
           
            var query = DbInstance.WorkPlaces.AsQueryable();
            // A null or empty search returns every workplace; otherwise only workplaces whose
            // Title contains the text as a substring are kept.
            if (!string.IsNullOrEmpty(searchValue))
                query = query.Where(x => x.Title.Contains(searchValue));
            return await query.ToListAsync();
        }
        public static async Task<object> GetAllUserWorkPlaces(string searchValue)
        {
            var DbInstance = new ElrarelEntities();
            // The inner join drops any assignment whose WorkPlaceId matches no workplace, and each
            // remaining row is projected to the workplace title, user name and assignment id.
            var query = 
                (from userWorkplaces in DbInstance.UserWorkPlaces
                join workplace in DbInstance.WorkPlaces on userWorkplaces.WorkPlaceId equals workplace.WorkPlaceId
                select new { WorkPlaceTitle = workplace.Title, UserName = userWorkplaces.UserName, UserWorkPlaceId = userWorkplaces.UserWorkPlaceId }).AsQueryable();

            // The text is matched against either field, so "ab" keeps a row for user "abbas" as
            // well as a row whose workplace title is "Lab".
            if (!string.IsNullOrEmpty(searchValue))
                query = query.Where(w => w.UserName.Contains(searchValue) || w.WorkPlaceTitle.Contains(searchValue));
            return await query.ToListAsync();
        }
        public static async Task<object> GetCurrentUserWorkPlaces()
        {
            var DbInstance = new ElrarelEntities();
            // The list is loaded synchronously and holds every workplace; no user filter is
            // applied.
            return DbInstance.WorkPlaces.ToList();
        }
        public static async Task<object> GetUserWorkPlaceWithUserName(string username)
        {
            var DbInstance = new ElrarelEntities();
            // User names are compared exactly, and an unknown user name yields an empty id list,
            // not null.
            var userWorkPlaceIds = await DbInstance.UserWorkPlaces.Where(uw => uw.UserName == username).Select(uw => uw.WorkPlaceId).ToListAsync();
            return new
            {
                UserName = username,
                WorkPlaceIds = userWorkPlaceIds
            };

        }
        public static async Task<object> Save(WorkPlaces data)
        {
            var DbInstance = new ElrarelEntities();
            // A null payload fails before any database work is done.
            if (data == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در داده ارسالی");
            }
            try
            {
                // The WorkPlaceId decides insert versus update: when no row has that id, the
                // incoming object itself is added as a new row.
                var existWorkSpace = await DbInstance.WorkPlaces.Where(w => w.WorkPlaceId == data.WorkPlaceId).FirstOrDefaultAsync();
                if (existWorkSpace == null)
                {
                    DbInstance.WorkPlaces.Add(data);
                }
                else
                {
                    // Only Title is copied onto the stored row, so other values sent in data are
                    // ignored on update.
                    existWorkSpace.Title = data.Title;
                    DbInstance.Entry(existWorkSpace).State = EntityState.Modified;
                }

                // SaveChangesAsync returns the count of affected rows, and zero is reported as a
                // failed save.
                if (await DbInstance.SaveChangesAsync() > 0)
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");

                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه در روند ذخیره سازی خطایی رخ داده است");

            }
        }
        public static async Task<object> Delete(int workPlaceId)
        {
            var DbInstance = new ElrarelEntities();
            try
            {
                // When no row has this id nothing is removed, so the save affects zero rows and
                // the caller gets the "not done" result rather than an error.
                var existWorkSpace = await DbInstance.WorkPlaces.Where(w => w.WorkPlaceId == workPlaceId).FirstOrDefaultAsync();
                if (existWorkSpace != null)
                {
                    DbInstance.WorkPlaces.Remove(existWorkSpace);
                    DbInstance.Entry(existWorkSpace).State = EntityState.Deleted;
                }

                if (await DbInstance.SaveChangesAsync() > 0)
                {
                    return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("متاسفانه حذف انجام نشد");

                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه در روندحذف خطایی رخ داده است");

            }
        }
        public static async Task<object> SaveUserWorkPlace(UserWorkPlaceModel data)
        {
            var DbInstance = new ElrarelEntities();
            if (data == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در داده ارسالی");
            }
            try
            {
                //first load exsit 
                var existUserWorkPlace = await DbInstance.UserWorkPlaces.Where(w => w.UserName == data.UserName).ToListAsync();
                // ToListAsync returns a list and not null, so the removal step always runs, even
                // when the list is empty.
                if (existUserWorkPlace != null)
                {
                    //remove 
                    DbInstance.UserWorkPlaces.RemoveRange(existUserWorkPlace);
                }
                // A null WorkPlaceIds throws here, which the catch block logs and reports as a
                // save error.
                foreach (var workPlace in data.WorkPlaceIds)
                {
                    var newUserWorkPlace = new  UserWorkPlaces
                    {
                        UserName = data.UserName,
                        WorkPlaceId = workPlace
                    };
                    DbInstance.UserWorkPlaces.Add(newUserWorkPlace);
                }

                if (await DbInstance.SaveChangesAsync() > 0)
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه در روند ذخیره سازی خطایی رخ داده است");
            }
        }
        public static async Task<object> DeleteUserWorkPlcace(int userWorkPlaceId)
        {
            var DbInstance = new ElrarelEntities();
            // The lookup and removal sit outside the try block, so exceptions raised there reach
            // the caller; only the save itself is guarded.
            var existUserWorkPlace = await DbInstance.UserWorkPlaces.Where(uw => uw.UserWorkPlaceId == userWorkPlaceId).FirstOrDefaultAsync();
            if (existUserWorkPlace != null)
                DbInstance.UserWorkPlaces.Remove(existUserWorkPlace);
            try
            {
                // An unknown assignment id removes nothing, so zero rows are affected and the
                // unsuccessful result is returned.
                if (await DbInstance.SaveChangesAsync() > 0)
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
                }
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه در روند ذخیره سازی خطایی رخ داده است");
            }
        }
    }
}
