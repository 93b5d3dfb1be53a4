/*
 * Static helpers for question-and-answer entries grouped by category: list by category, add one,
 * remove one and fetch one by id. Each method opens its own context through DbInstance. Writes are
 * logged only when SaveChanges reports a changed row.
 */
using System.Linq;
using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CFaqs
    {
        private static ElrarelEntities DbInstance
        {
            get { return new ElrarelEntities(); }
        }

        /// <summary>
        /// Returns a deferred query of the entries whose CatId equals catId; an unknown category
        /// simply yields no rows.
        /// </summary>
        public static IQueryable ListByCat(int catId)
        {
            var db = DbInstance;

            return db.Faqs.Where(p => p.CatId == catId).AsQueryable();
        }

        /// <summary>
        /// q, a and cat become the Question, Answer and CatId of a new entry, and the insert is
        /// logged after it is saved.
        /// </summary>
        public static ServiceResult FaqAdd(string q, string a, int cat)
        {
            var newFaqQuestionAnswer = new Faqs
            {
                Question = q,
                Answer = a,
                CatId = cat
            };

            var db = DbInstance;

            db.Faqs.Add(newFaqQuestionAnswer);
            var result = db.SaveChanges();

            if (result > 0)
            {
                newFaqQuestionAnswer.InsertLog();

                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        public static ServiceResult FaqRemove(int faqId)
        {
            var db = DbInstance;

            var record = db.Faqs.FirstOrDefault(p => p.FaqId == faqId);

            // The row is deleted outright, and the log entry follows only a successful save.
            db.Faqs.Remove(record);

            var result = db.SaveChanges();

            if (result > 0)
            {
                record.DeleteLog();
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, null, "پيام سيستم");
            }

            return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
        }

        public static object FaqGetById(int faqId)
        {
            var db = DbInstance;
            var queryQuestion = db.Faqs.FirstOrDefault(p => p.FaqId == faqId);

            return queryQuestion;
        }
    }
}
