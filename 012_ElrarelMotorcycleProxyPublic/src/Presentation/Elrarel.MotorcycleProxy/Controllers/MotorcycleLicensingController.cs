/*
 * Exposes two authorized GET endpoints that add or remove a licensing record's row in
 * ValidMotorcyclePurchaseFacilities and keep that record's GetFacilities flag in step with it.
 * Both actions follow the same path: check the id, open a transaction on the controller's context,
 * load the licensing row, find the facilities row by motorcycle id and licensing id, change both
 * rows, save, commit, then write a log entry under the current user's name. Each action answers
 * with a ServiceResult that carries a message, and exceptions inside the transaction become
 * unsuccessful results rather than propagating.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Security;
using LinqKit;
using MotorcycleProxy.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Elrarel.MotorcycleProxy.Model;
using System.Web.UI;
using System.Data;
using Elrarel.Monitoring;

namespace Elrarel.MotorcycleProxy.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class MotorcycleLicensingController : ApiController
    {
        /// <summary>
        /// Created in the constructor, so each controller instance works against its own
        /// ElrarelEntities context, which both actions share.
        /// </summary>
        ElrarelEntities db;

        public MotorcycleLicensingController()
        {
            db = new ElrarelEntities();
        }

        /// <summary>
        /// Marks a licensing record as eligible for facilities. A second call finds the existing
        /// row and reports success without inserting again, so at most one row per motorcycle and
        /// licensing pair comes from this action.
        /// </summary>
        [HttpGet]
        public object AddToFacilitiesList([FromUri] int licensingId)
        {
            // An id of zero or below is rejected before any database work.
            if (licensingId > 0)
            {
                // The insert and the flag update share one transaction, which keeps the facilities
                // row and GetFacilities in agreement. Any return made without Commit leaves the
                // transaction uncommitted when the using block disposes it.
                using (var transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        var motorcycleLicensing = db.MotorcycleLicensing.Where(ml => ml.MotorcycleLicensingId == licensingId).FirstOrDefault();
                        if (motorcycleLicensing != null)
                        {
                            // The lookup matches both MotorcycleId and MotorcycleLicensingId, so
                            // the same motorcycle under a different licensing record gets a
                            // separate row.
                            var facilities = db.ValidMotorcyclePurchaseFacilities.Where(x => x.MotorcycleId == motorcycleLicensing.MotorcycleId && x.MotorcycleLicensingId == motorcycleLicensing.MotorcycleLicensingId).FirstOrDefault();
                            if (facilities == null)
                            {
                                facilities = new ValidMotorcyclePurchaseFacilities
                                {
                                    MotorcycleId = motorcycleLicensing.MotorcycleId,
                                    MotorcycleLicensingId = motorcycleLicensing.MotorcycleLicensingId,
                                    MotorcycleLicensingOwnerUsername = motorcycleLicensing.MotorcycleLicensingOwnerUsername,
                                };
                                db.ValidMotorcyclePurchaseFacilities.Add(facilities);
                                // The flag is set in the same save as the insert, so the licensing
                                // row shows its new facilities entry.
                                motorcycleLicensing.GetFacilities = true;
                                db.Entry(motorcycleLicensing).State = EntityState.Modified;
                                // SaveChanges returns the number of affected entries. One insert
                                // plus one update gives 2, which converts to true, while 0
                                // converts to false.
                                if ((Convert.ToBoolean(db.SaveChanges())))
                                {
                                    transaction.Commit();
                                    // Logging runs only after Commit, so it records a change that
                                    // is already stored.
                                    licensingId.InsertLog(CurrentUser.CurrentUserInfo.UserName);
                                    return ServiceResult.GetSuccessful("موتور سیکلت مورد نظر جهت دریافت تسهیلات معرفی شد");
                                }
                                else
                                {
                                    return ServiceResult.GetUnSuccessful("عملیات انجام نشد");
                                }
                            }
                            else
                            {
                                return ServiceResult.GetSuccessful("موتور سیکلت مورد نظر قبلا جهت دریافت تسهیلات معرفی شده است");
                            }
                        }
                        else
                        {
                            return ServiceResult.GetUnSuccessful("برای موتور سیکلت مورد نظر شما پروانه فعالیتی یافت نشد");
                        }
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                        return ServiceResult.GetUnSuccessful("خطا در عملیات");
                    }
                }
            }
            else
            {
                return ServiceResult.GetUnSuccessful("خطا در اطلاعات ارسالی");
            }
        }

        /// <summary>
        /// The reverse of AddToFacilitiesList: deletes the matching facilities row and clears
        /// GetFacilities in one transaction.
        /// </summary>
        [HttpGet]
        public object RemoveFromFacilitiesList([FromUri] int licensingId)
        {
            if (licensingId > 0)
            {
                using (var transaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        var motorcycleLicensing = db.MotorcycleLicensing.Where(ml => ml.MotorcycleLicensingId == licensingId).FirstOrDefault();
                        if (motorcycleLicensing != null)
                        {
                            var facilities = db.ValidMotorcyclePurchaseFacilities.Where(x => x.MotorcycleId == motorcycleLicensing.MotorcycleId && x.MotorcycleLicensingId == motorcycleLicensing.MotorcycleLicensingId).FirstOrDefault();
                            // If no facilities row is found, the action returns without touching
                            // the licensing flag, so nothing is saved.
                            if (facilities != null)
                            {
                                db.ValidMotorcyclePurchaseFacilities.Remove(facilities);
                                motorcycleLicensing.GetFacilities = false;
                                db.Entry(motorcycleLicensing).State = EntityState.Modified;
                                // A delete plus an update normally gives 2 affected entries, which
                                // converts to true. A count of 0 rolls back explicitly before
                                // returning.
                                if ((Convert.ToBoolean(db.SaveChanges())))
                                {
                                    transaction.Commit();
                                    // The delete log is written only after the commit, with the
                                    // same user name source as the insert log.
                                    licensingId.DeleteLog(CurrentUser.CurrentUserInfo.UserName);
                                    return ServiceResult.GetSuccessful("موتور سیکلت مورد نظر از دریافت تسهیلات حذف شد");
                                }
                                else
                                {
                                    transaction.Rollback();
                                    return ServiceResult.GetSuccessful("خطا در انجام عملیات");
                                }
                            }
                            else
                            {
                                return ServiceResult.GetSuccessful("برای موتور سیکلت مورد نظر اطلاعاتی یافت نشد");
                            }
                        }
                        else
                        {
                            return ServiceResult.GetSuccessful("برای موتور سیکلت مورد نظر اطلاعاتی یافت نشد");
                        }
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                        return ServiceResult.GetUnSuccessful("خطا در عملیات");
                    }
                }
            }
            else
            {
                // An id of zero or below is answered here, before any transaction is opened.
                return ServiceResult.GetSuccessful("برای موتور سیکلت مورد نظر اطلاعاتی یافت نشد");
            }
        }
    }
}
