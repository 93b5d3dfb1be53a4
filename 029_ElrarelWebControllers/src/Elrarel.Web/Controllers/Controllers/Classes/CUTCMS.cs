/*
 * Stores one rejected-licensing record and reports the outcome as a ServiceResult. Both a zero-row
 * save and any exception produce the same failure message with code -1.
 */
using System;
using System.Data.Entity;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Share.Extensions;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CUTCMS
    {
        static ElrarelEntities DbInstance => new ElrarelEntities();

        public static ServiceResult SaveRejectedLicensing(RejectedLicensing item)
        {
            try
            {
                // DbInstance creates a fresh context on every read, so it is read once here; Add
                // and SaveChanges must run on that same context.
                var db = DbInstance;
                // The server's local clock stamps the record, overwriting any CreateDate the
                // caller set.
                item.CreateDate = DateTime.Now;
                db.RejectedLicensing.Add(item);
                // SaveChanges returns the number of state entries written. Zero falls through to
                // the failure branch.
                var saveResult = db.SaveChanges();
                if (saveResult > 0)
                {
                    return ServiceResult.GetSuccessful("با موفقت ثبت شد", item.ErrorId);
                }
                else
                {
                    return ServiceResult.GetUnSuccessful("خطا در ثبت اطلاعات", -1);
                }
            }
            catch (Exception e)
            {
                // The exception is dropped, so callers cannot tell a database error from a
                // zero-row save.
                return ServiceResult.GetUnSuccessful("خطا در ثبت اطلاعات", -1);
            }
        }
    }
}
