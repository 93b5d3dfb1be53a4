/*
 * Static helpers for the nationality lookup table: list all rows, add one, remove one and fetch
 * one by id. Each method opens its own context through DbInstance. A write is logged through the
 * InsertLog or DeleteLog extension only when SaveChanges reports at least one changed row, and
 * only then is a success result returned.
 */
using System.Linq;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CNationalities
    {
        /// <summary>
        /// Every access creates a new context, so each method works on its own context and no
        /// tracked state is shared between calls.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }

        /// <summary>
        /// The query is deferred and runs only when the caller enumerates it, against the context
        /// created here.
        /// </summary>
        public static IQueryable NationalityList()
        {
            var db = DbInstance;

            var nationalityList = db.Nationalities.AsQueryable();

            return nationalityList;
        }

        public static ServiceResult NationalityAdd(string title,int? order)
        {
            var db = DbInstance;

            var nationalityRecod = new Nationalities
            {
                Title = title,
                ListOrder = order
            };
            db.Nationalities.Add(nationalityRecod);

            var result = db.SaveChanges();


           

            if (result > 0)
            {
                nationalityRecod.InsertLog();

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        public static ServiceResult NationalityRemove(int nationalityId)
        {
            var db = DbInstance;

            var record = db.Nationalities.FirstOrDefault(p => p.NationalityId == nationalityId);

            // The row is deleted outright, with no deletion flag, and the delete is logged only
            // after the save reports a changed row.
            db.Nationalities.Remove(record);

            var result = db.SaveChanges();

            if (result > 0)
            {
                record.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        public static object NationalityGetById(int nationalityId)
        {
            var db = DbInstance;
            var queryRegion = db.Nationalities.FirstOrDefault(p => p.NationalityId == nationalityId);

            return queryRegion;
        }
    }
}
