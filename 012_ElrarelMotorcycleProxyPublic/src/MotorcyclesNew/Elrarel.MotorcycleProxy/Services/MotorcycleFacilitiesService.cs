/*
 * Provides data access for motorcycle facility records and for users' requests for those
 * facilities, all through one Entity Framework context created per service instance. Each write
 * method loads the target row, changes or removes it, calls SaveChangesAsync and turns the outcome
 * into a ServiceResult. A nonzero written-row count becomes success, zero becomes an unsuccessful
 * result, and any exception raised by the save is logged through ElmahLog and returned as an
 * unsuccessful result rather than thrown. Requests move through their lifecycle by stamping
 * ViewDate, AcceptedDate, RejectedDate or DeletedDate, each set once and kept on later calls. Read
 * methods return anonymous projections typed as object.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Elrarel.Web.Share.ExtensionMethods;

namespace MotorcycleProxy.Services
{
    public class MotorcycleFacilitiesService
    {
        /// <summary>
        /// Single context shared by every method of this instance, so entities loaded by one call
        /// stay tracked and visible to later calls on the same service object.
        /// </summary>
        private ElrarelEntities dbInstanec;

        public MotorcycleFacilitiesService()
        {
            dbInstanec = new ElrarelEntities();
        }

        //Save Or Update
        public async Task<ServiceResult> Save(MotorcycleFacilities model)
        {
            if (model == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در داده های ارسالی");
            }

            // The row is matched by the model's key. A key with no stored row, such as 0 for a new
            // record, gives null and switches the method to insert mode below.
            var existObj = await dbInstanec.MotorcycleFacilities.Where(x => x.MotorcycleFacilitiesId == model.MotorcycleFacilitiesId).FirstOrDefaultAsync();
            var isNew = false;

            // On insert a fresh entity is created instead of attaching the incoming model, so only
            // the three mapped fields are taken from it and the caller's key value is not copied.
            if (existObj == null)
            {
                existObj = new MotorcycleFacilities();
                isNew = true;
            }

            //Mapping Data
            existObj.Title = model.Title;
            existObj.Description = model.Description;
            existObj.IsActive = model.IsActive;

            // The state is set explicitly: Added queues an INSERT, while Modified on the already
            // tracked row forces an UPDATE of all its properties even when none of the values
            // changed.
            if (isNew)
            {
                dbInstanec.Entry(existObj).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                dbInstanec.Entry(existObj).State = System.Data.Entity.EntityState.Modified;
            }

            try
            {
                // SaveChangesAsync returns the number of entries written and Convert.ToBoolean
                // maps any nonzero count to true. For example, 1 written row gives success and 0
                // gives the unsuccessful branch.
                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد ");
                }
                return ServiceResult.GetUnSuccessful("متاسفانه ذخیره سازی انجام نشد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("متاسفانه در روند ذخیره سازی خطایی رخ داده است");
            }
        }

        //Delete
        public async Task<ServiceResult> Delete(int id)
        {
            // Lookup by key. A missing row is reported as a failure before anything is removed or
            // saved.
            var existObj = await dbInstanec.MotorcycleFacilities.Where(x => x.MotorcycleFacilitiesId == id).FirstOrDefaultAsync();

            if (existObj == null)
            {
                return ServiceResult.GetUnSuccessful("موردی یافت نشد");
            }

            try
            {
                // This is a hard delete of the facility row, unlike the DeletedDate stamping used
                // for requests.
                dbInstanec.MotorcycleFacilities.Remove(existObj);

                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("متاسفانه حذف انجام نشد");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در حذف رکورد مورد نظر");
            }
        }


        //Get
        public async Task<object> GetAll(string query, bool? isActive)
        {
            // The query stays deferred and composable, so both optional filters below become part
            // of a single database query.
            var result = dbInstanec.MotorcycleFacilities.AsQueryable();


            // A null or empty search text skips filtering. Otherwise a row matches when either its
            // Title or its Description contains the text.
            if (!string.IsNullOrEmpty(query))
                result = result.Where(x => x.Title.Contains(query) || x.Description.Contains(query));

            // Only an explicit true narrows the result to active rows. Null and false both return
            // active and inactive rows alike.
            if (isActive != null && isActive == true)
                result = result.Where(x => x.IsActive == true);

            return await result.ToListAsync();
        }

        //Save Request
        public async Task<ServiceResult> SaveRequest(int facilitiesId)
        {
            // Duplicate check per user and facility. It does not look at DeletedDate, so a request
            // marked deleted still blocks a new request for the same facility.
            var exist = await dbInstanec.MotorcycleFacilitiesRequests.Where(x =>
                x.UserName == CurrentUser.CurrentUserInfo.UserName && x.MotorcycleFacilitiesId == facilitiesId).FirstOrDefaultAsync();

            if (exist != null)
            {
                return ServiceResult.GetUnSuccessful("تسهیلات مورد نظر تکراری می باشد");
            }

            // The user name comes from the current user context at save time, and CreateDate uses
            // local server time.
            var newObj = new MotorcycleFacilitiesRequests()
            {
                UserName = CurrentUser.CurrentUserInfo.UserName,
                MotorcycleFacilitiesId = facilitiesId,
                CreateDate = DateTime.Now
            };

            dbInstanec.MotorcycleFacilitiesRequests.Add(newObj);
            try
            {
                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        public async Task<object> GetCurrentUserRequests(string query)
        {
            // Joins each request to its facility to expose the Title, keeping only the current
            // user's requests whose DeletedDate is null. The query runs immediately, and its
            // results are materialized into a list.
            var result =await (from request in dbInstanec.MotorcycleFacilitiesRequests
                          join facilities in dbInstanec.MotorcycleFacilities on request.MotorcycleFacilitiesId equals facilities.MotorcycleFacilitiesId
                          where request.UserName == CurrentUser.CurrentUserInfo.UserName && request.DeletedDate == null
                          select new
                          {
                              facilities.Title,
                              request.MotorcycleFacilitiesRequestId,
                              request.CreateDate,
                              request.AcceptedDate,
                              request.RejectedDate,
                              request.ViewDate

                          }).ToListAsync();

            // The title search runs in memory on the already loaded list, after the database query
            // has completed.
            if (!string.IsNullOrEmpty(query))
            {
                result = result.Where(x => x.Title.Contains(query)).ToList();
            }
            return result;
        }


        /// <summary>
        /// Unlike AddDeleteDate, this removes the request row outright instead of stamping
        /// DeletedDate.
        /// </summary>
        public async Task<ServiceResult> DeleteRequest(int requestId)
        {
            var existObj = await dbInstanec.MotorcycleFacilitiesRequests.Where(x => x.MotorcycleFacilitiesRequestId == requestId).FirstOrDefaultAsync();

            if (existObj == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد");
            }

            try
            {
                dbInstanec.MotorcycleFacilitiesRequests.Remove(existObj);

                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("حذف انجام نشد لطفا مجددا اقدام کنید");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در عملیات حذف");
            }
        }

        /// <summary>
        /// Returns an unexecuted query, so it only runs when the caller enumerates it, and that
        /// must happen while this service's context is still usable. Requests with DeletedDate set
        /// are included, and DeletedDate is part of the output.
        /// </summary>
        public object GetAllRequests(string query, int? facilitiesId)
        {
            var result =
                (from request in dbInstanec.MotorcycleFacilitiesRequests
                    join facilities in dbInstanec.MotorcycleFacilities on request.MotorcycleFacilitiesId equals facilities.MotorcycleFacilitiesId
                    select new
                    {
                        request,
                        facilities
                    }).AsQueryable();

            // The search text matches the facility Description, the requesting UserName or the
            // facility Title.
            if (!string.IsNullOrEmpty(query))
            {
                result = result.Where(x =>
                    x.facilities.Description.Contains(query) ||
                    x.request.UserName.Contains(query) ||
                    x.facilities.Title.Contains(query));
            }

            // Filters by facility only for positive ids. Null, 0 or a negative id leaves requests
            // for every facility in the result.
            if(facilitiesId !=null && facilitiesId>0)
            {
                result = result.Where(x => x.facilities.MotorcycleFacilitiesId == facilitiesId);
            }

            // The projection flattens each request and facility pair into one row of request dates
            // plus facility text.
            return result.Select(x => new
            {
                x.request.MotorcycleFacilitiesRequestId,
                x.facilities.Title,
                x.facilities.Description,
                UserName = x.request.UserName,
                x.request.CreateDate,
                x.request.ViewDate,
                x.request.AcceptedDate,
                x.request.RejectedDate,
                x.request.DeletedDate
            });
        }

        //Add ViewDate
        public async Task<ServiceResult> AddViewDate(int requestid)
        {
            var request = await dbInstanec.MotorcycleFacilitiesRequests.Where(x => x.MotorcycleFacilitiesRequestId == requestid).FirstOrDefaultAsync();

            if (request == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد");
            }

            try
            {
                // The first view time is kept. A later call leaves ViewDate unchanged, yet forcing
                // the Modified state still sends an UPDATE, so the repeat call also reports
                // success.
                if (request.ViewDate == null)
                    request.ViewDate = DateTime.Now;

                dbInstanec.Entry(request).State = System.Data.Entity.EntityState.Modified;

                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("عملیات انجام نشد");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        //Add AcceptedDate
        public async Task<ServiceResult> AddAcceptedDate(int requestid)
        {
            var request = await dbInstanec.MotorcycleFacilitiesRequests.Where(x => x.MotorcycleFacilitiesRequestId == requestid).FirstOrDefaultAsync();

            if (request == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد");
            }

            try
            {

                // Same set-once rule as ViewDate. Nothing here checks RejectedDate, so a request
                // can carry both an accepted and a rejected stamp.
                if (request.AcceptedDate == null)
                    request.AcceptedDate = DateTime.Now;

                dbInstanec.Entry(request).State = System.Data.Entity.EntityState.Modified;

                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("عملیات انجام نشد");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        //Add RejectedDate
        public async Task<ServiceResult> AddRejectedDate(int requestid)
        {
            var request = await dbInstanec.MotorcycleFacilitiesRequests.Where(x => x.MotorcycleFacilitiesRequestId == requestid).FirstOrDefaultAsync();

            if (request == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد");
            }

            try
            {
                // Set-once rejection stamp. It is independent of AcceptedDate, which this method
                // neither reads nor clears.
                if (request.RejectedDate == null)
                    request.RejectedDate = DateTime.Now;

                dbInstanec.Entry(request).State = System.Data.Entity.EntityState.Modified;

                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("عملیات انجام نشد");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }

        //Add DeleteDate
        public async Task<ServiceResult> AddDeleteDate(int requestid)
        {
            var request = await dbInstanec.MotorcycleFacilitiesRequests.Where(x => x.MotorcycleFacilitiesRequestId == requestid).FirstOrDefaultAsync();

            if (request == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد");
            }

            try
            {
                // A soft delete: the row stays in the table. GetCurrentUserRequests hides it
                // because it requires DeletedDate to be null, while GetAllRequests still returns
                // it.
                if (request.DeletedDate == null)
                    request.DeletedDate = DateTime.Now;
                
                dbInstanec.Entry(request).State = System.Data.Entity.EntityState.Modified;

                if (Convert.ToBoolean(await dbInstanec.SaveChangesAsync()))
                {
                    return ServiceResult.GetSuccessful("عملیات با موفقیت انجام شد");
                }
                return ServiceResult.GetUnSuccessful("عملیات انجام نشد");
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی");
            }
        }
    }
}
