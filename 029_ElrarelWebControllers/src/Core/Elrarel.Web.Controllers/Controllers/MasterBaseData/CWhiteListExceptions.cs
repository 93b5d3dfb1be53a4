/*
 * Keeps a table of white-list exception commands and the vehicles assigned to them, using one
 * Entity Framework context that all methods share. Save inserts or updates a command keyed by its
 * order number, then stores its images. SaveWhiteExceptionVehiclesAsync links a vehicle to a
 * command, while DeleteWhiteListExceptionVehicles ends a link by stamping its expire date rather
 * than removing the row. The write methods wrap their work in a database transaction, log the
 * entity only after a commit, and report the outcome as a ServiceResult. The query methods return
 * deferred IQueryable results that run only when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Data.Entity;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utility;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using Newtonsoft.Json;
using Elrarel.Monitoring;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CWhiteListExceptions
    {
        /// <summary>
        /// Created once per instance and used by every method, so an entity loaded in one call
        /// stays tracked by the same context in later calls on this object.
        /// </summary>
        private readonly ElrarelEntities DBInstance;
        public CWhiteListExceptions()
        {
            DBInstance = new ElrarelEntities();
        }

        /// <summary>
        /// اطلاعات ليست سفيد را ذخيره مي كند.
        /// </summary>
        public async Task<object> Save(WhiteListExceptionCommandsModel dataModel)
        {
            // A null model is rejected before any database access.
            if (dataModel == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در داده های ارسالی ", resultMessageTitle: "پيام سيستم");
            }
            var savingWhiteList = new WhiteListExceptionCommands();
            // The order number is the natural key: if a command with this number exists it is
            // updated in place, otherwise the new entity from the previous line is inserted.
            var existWhiteListException =
                await
                    DBInstance.WhiteListExceptionCommands.Where(x => x.OrderNumber == dataModel.OrderNumber).FirstOrDefaultAsync();
            if (existWhiteListException != null)
            {
                savingWhiteList = existWhiteListException;
            }
            // WhiteListExceptionId is never copied from the model, so an updated row keeps its
            // stored id and a new row gets its id from the database.
            savingWhiteList.DiscountPercentage = dataModel.DiscountPercentage;
            savingWhiteList.FromDate = dataModel.FromDate;
            savingWhiteList.ToDate = dataModel.ToDate;
            savingWhiteList.OrderDescription = dataModel.OrderDescription;
            savingWhiteList.OrderTitle = dataModel.OrderTitle;
            savingWhiteList.OrderNumber = dataModel.OrderNumber;
            // Saving the row and then the images inside one transaction means a failed image save
            // rolls back the row as well.
            using (var transaction = DBInstance.Database.BeginTransaction())
            {
                try
                {
                    if (existWhiteListException == null)
                    {
                        DBInstance.WhiteListExceptionCommands.Add(savingWhiteList);
                        DBInstance.Entry(savingWhiteList).State = System.Data.Entity.EntityState.Added;
                    }
                    else
                    {
                        DBInstance.Entry(savingWhiteList).State = System.Data.Entity.EntityState.Modified;
                    }
                    // Zero affected rows counts as failure, and the transaction is rolled back
                    // below.
                    if (await DBInstance.SaveChangesAsync() > 0)
                    {
                        // This runs after SaveChangesAsync so that the images are filed under the
                        // command's id as it stands after the save.
                        var whiteListImagSavingResult = ImageUtilities.SaveImages(dataModel.WhiteListExceptionImage,
                  savingWhiteList.WhiteListExceptionId, pictureVersionNumber: 120);
                        // Commit comes before InsertLog, so a log entry is written only for data
                        // that was committed.
                        transaction.Commit();
                        savingWhiteList.InsertLog();
                        return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد", resultMessageTitle: "پيام سيستم");
                    }
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات ", resultMessageTitle: "پيام سيستم");
                }
                catch (Exception ex)
                {
                    // Any exception, whether from the database or the image save, is logged and
                    // rolled back, and the caller gets an unsuccessful result instead of the
                    // exception.
                    ex.ElmahLog();
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات ", resultMessageTitle: "پيام سيستم");
                }
           }
        }
     
        /// <summary>
        /// خودرو را به مصوبه ليست سفيد تخصيص مي دهد.
        /// </summary>
        public async Task<object> SaveWhiteExceptionVehiclesAsync(WhiteListExceptionVehiclesModel dataModel)
        {
            if (dataModel == null)
            {
                return ServiceResult.GetUnSuccessful("خطا در داده های ارسالی ", resultMessageTitle: "پيام سيستم");
            }
            // An explicit vehicle id takes precedence. Without one, both plate number and VIN are
            // required. For example, id 0 with plate 0 is rejected, id 0 with plate 12345 and a
            // blank VIN is rejected, and id 0 with plate 12345 and a VIN goes on to the lookup.
            var vehicleId = dataModel.VehicleId.ToInt32(false);
            var plateNo = dataModel.PlaqueNo.ToInt32(false);
            if (vehicleId == 0 && (plateNo == 0 || dataModel.VIN.IsNullOrEmptyOrWhiteSpace()))
            {
                return ServiceResult.GetUnSuccessful("پلاک و وین خودرو را وارد نمایید", resultMessageTitle: "پيام سيستم");
            }
            // A positive command id selects the command directly; otherwise the order number is
            // used to find it.
            var whiteListException = dataModel.WhiteListExceptionId > 0
                ? await DBInstance.WhiteListExceptionCommands.Where(x => x.WhiteListExceptionId == dataModel.WhiteListExceptionId).FirstOrDefaultAsync()
                : await DBInstance.WhiteListExceptionCommands.Where(x => x.OrderNumber == dataModel.OrderNumber).FirstOrDefaultAsync();
            if (whiteListException == null)
            {
                return ServiceResult.GetUnSuccessful("مصوبه یافت نشد", resultMessageTitle: "پيام سيستم");
            }
            // A lookup by plate and VIN skips vehicles marked deleted. A lookup by id has no such
            // filter.
            var vehicle = vehicleId > 0
                ? await DBInstance.Vehicles.Where(x => x.VehicleId == vehicleId).FirstOrDefaultAsync()
                : await DBInstance.Vehicles.Where(x => x.PlateNo == plateNo && x.VIN == dataModel.VIN && x.IsDeleted != true).FirstOrDefaultAsync();
            if (vehicle == null)
            {
                return ServiceResult.GetUnSuccessful("خودرو یافت نشد", resultMessageTitle: "پيام سيستم");
            }
            // Only links with no ExpireDate count as active, so a vehicle whose earlier link was
            // expired by DeleteWhiteListExceptionVehicles can be assigned again.
            var isAssigned = await DBInstance.WhiteListExceptionVehicles.AnyAsync(x => x.WhiteListExceptionId == whiteListException.WhiteListExceptionId &&
                                                                                       x.VehicleId == vehicle.VehicleId && x.ExpireDate == null);
            if (isAssigned)
            {
                return ServiceResult.GetUnSuccessful("خودرو قبلا به این مصوبه تخصیص داده شده است", resultMessageTitle: "پيام سيستم");
            }
            var savingVehicle = new WhiteListExceptionVehicles
            {
                WhiteListExceptionId = whiteListException.WhiteListExceptionId,
                VehicleId = vehicle.VehicleId,
                CreateDate = DateTime.Now,
                IsDeleted = false
            };
            // A single insert needs no explicit transaction, and the log entry is written only
            // after SaveChangesAsync reports a changed row.
            try
            {
                DBInstance.WhiteListExceptionVehicles.Add(savingVehicle);
                if (await DBInstance.SaveChangesAsync() > 0)
                {
                    savingVehicle.InsertLog();
                    return ServiceResult.GetSuccessful("ذخیره سازی با موفقیت انجام شد", resultMessageTitle: "پيام سيستم");
                }
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات ", resultMessageTitle: "پيام سيستم");
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات ", resultMessageTitle: "پيام سيستم");
            }
        }

        /// <summary>
        /// حذف وسائل ليست سفيد
        /// </summary>
        public async Task<object> DeleteWhiteListExceptionVehicles(int WhiteListExceptionVehiclesId)
        {
            // Looks the link up by its own id, not by vehicle or command.
            var existWhiteListExceptionVehicle =
              await
                  DBInstance.WhiteListExceptionVehicles.Where(x => x.WhiteListExceptionVehicleId == WhiteListExceptionVehiclesId).FirstOrDefaultAsync();
            if (existWhiteListExceptionVehicle == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد", resultMessageTitle: "پيام سيستم");
            }
            using (var transaction = DBInstance.Database.BeginTransaction())
            {
                try
                {
                    // This is a soft delete: the row stays in place with ExpireDate set, which
                    // removes it from the active-link check in SaveWhiteExceptionVehiclesAsync.
                    existWhiteListExceptionVehicle.ExpireDate = DateTime.Now;
                    DBInstance.Entry(existWhiteListExceptionVehicle).State = System.Data.Entity.EntityState.Modified;
                    if (await DBInstance.SaveChangesAsync() > 0)
                    {
                        transaction.Commit();
                        existWhiteListExceptionVehicle.DeleteLog();
                        return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد", resultMessageTitle: "پيام سيستم");
                    }
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی لطفا مجددا اقدام کنید", resultMessageTitle: "پيام سيستم");
                }
                catch(Exception ex)
                {
                    transaction.Rollback();
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی لطفا مجددا اقدام کنید", resultMessageTitle: "پيام سيستم");
                }
                
            }
        }
        /// <summary>
        /// Reads from the list view and returns an unexecuted query, so filtering, paging and
        /// execution are left to the caller while this context is alive.
        /// </summary>
        public IQueryable GetAllAssingmentWhiteList( string PlateNo ,List<int> filtering)
        {
            var q = DBInstance.vwWhiteListExceptionVehiclesList.AsQueryable();
            if (!string.IsNullOrEmpty(PlateNo))
            {
                // The plate text is converted to an integer because PlateNo is compared as a
                // number in the view.
                var intPlate = PlateNo.ToInt32();
                q = q.Where(x=>x.PlateNo == intPlate);
            }
            // A null filter list leaves the query unchanged. Each value in the list is applied in
            // turn, so the filters combine with AND.
            if (filtering != null)
            {
                foreach (var item in filtering)
                {
                    switch (item)
                    {
                        case 0:
                            break;
                        case 1:
                            break;
                        case 2:
                            // Value 2 keeps only links that have an expire date, meaning
                            // assignments that were already ended.
                            q = q.Where(x => x.ExpireDate != null);
                            break;
                    }
                }
            }
            return q;
        }
        /// <summary>
        /// Returns every command when the search text is null or empty.
        /// </summary>
        public IQueryable GetAllWhiteListException(string searchValue )
        {
            var q =  DBInstance.WhiteListExceptionCommands.AsQueryable();
            if (!string.IsNullOrEmpty(searchValue))
            {
                // The search is a substring match against title, description or order number, and
                // a hit in any one of the three fields is enough.
                q = q.Where(x => x.OrderTitle.Contains(searchValue) || x.OrderDescription.Contains(searchValue)  || x.OrderNumber.Contains(searchValue));
            }
            return q;
        }
        //حذف مصوبات ليست سفيد
        public async Task < object >DeleteWhiteListExceptionCommands(int WhiteListExceptionId)
        {
            // Unlike vehicle links, commands are hard-deleted, so the row is removed from the
            // table.
            var existWhiteListExceptionCommands =
              await
                  DBInstance.WhiteListExceptionCommands.Where(x => x.WhiteListExceptionId == WhiteListExceptionId).FirstOrDefaultAsync();
            if (existWhiteListExceptionCommands == null)
            {
                return ServiceResult.GetUnSuccessful("مورد یافت نشد", resultMessageTitle: "پيام سيستم");
            }
            using (var transaction = DBInstance.Database.BeginTransaction())
            {
                try
                {
                    DBInstance.WhiteListExceptionCommands.Remove(existWhiteListExceptionCommands);
                    DBInstance.Entry(existWhiteListExceptionCommands).State = System.Data.Entity.EntityState.Deleted;
                    // As with the other writes, the log entry is written only after a successful
                    // commit.
                    if (await DBInstance.SaveChangesAsync() > 0)
                    {
                        transaction.Commit();
                        existWhiteListExceptionCommands.DeleteLog();
                        return ServiceResult.GetSuccessful("حذف با موفقیت انجام شد", resultMessageTitle: "پيام سيستم");
                    }
                    transaction.Rollback();
                    return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی لطفا مجددا اقدام کنید", resultMessageTitle: "پيام سيستم");
                }
                catch (Exception ex)
                {
                    // Errors raised during the delete, for example from rows that still depend on
                    // this command, end here and return an unsuccessful result with its own
                    // message.
                    transaction.Rollback();
                    ex.ElmahLog();
                    return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی احتمال وجود وابستگی برای نامه مورد نظر لطفا مجددا اقدام کنید", resultMessageTitle: "پيام سيستم");
                }

            }
        }
        /// <summary>
        /// Applies the same plate filter as GetAllAssingmentWhiteList without any status filters,
        /// and returns the unexecuted query typed as object.
        /// </summary>
        public object GetAllWhiteListExceptionVehicles(string plaqNo)
        {
            var q =  DBInstance.vwWhiteListExceptionVehiclesList.AsQueryable();
            if (!string.IsNullOrEmpty(plaqNo))
            {
                var intPlate = plaqNo.ToInt32();
                q = q.Where(x => x.PlateNo == intPlate);
            }
           
            return q;
        }
    }
}
