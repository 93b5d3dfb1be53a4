/*
 * Static helpers for person records: they turn an eight-digit Persian-calendar integer into a
 * DateTime, load a person filtered by the signed-in user's name, check a person through the
 * external proxy service, and build a print model. Each method takes its own entity context from
 * DbInstance, so no database state is shared between calls.
 */
using Elrarel.Monitoring;
using Elrarel.ProxyServices.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CPersonService
    {
        /// <summary>
        /// Every read of this property builds a new ElrarelEntities context, so each method works
        /// on its own context.
        /// </summary>
        static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        public static void InitStaticMembers()
        {
        }

        public static DateTime ConvertShamsiIntegerDateToDateTime(int shamsiDate)
        {
            try
            {
                // The digits are read as yyyyMMdd, e.g. 13990512 gives year "1399", month "05",
                // day "12". Fewer than eight digits makes Substring throw, and the catch rethrows
                // it unchanged.
                var shamsiStrDate = shamsiDate.ToString();
                var date = shamsiStrDate.Substring(0, 4);
                var month = shamsiStrDate.Substring(4, 2);
                var day = shamsiStrDate.Substring(6, 2);

                PersianCalendar pc = new PersianCalendar();
                return new DateTime(int.Parse(date), int.Parse(month), int.Parse(day), pc);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public static object GetPersonById(int id)
        {
            var db = DbInstance;
            // Only persons stored under the current user's UserName can match, and the result is
            // null when none does.
            return db.TrolleyPersons.Where(trp => trp.UserName == CurrentUser.CurrentUserInfo.UserName)
                .Where(x => x.TrolleyPersonId == id)
                .FirstOrDefault();
        }

        public static object ValidatePerson(string shamsiBirthDate, string nationalCode)
        {
            // Non-digit characters are dropped, so "1399/05/12" becomes "13990512". Input with no
            // digits, or a number beyond int range, makes int.Parse throw.
            var dateNumbers ="";
            foreach (var item in shamsiBirthDate)
            {
                if (char.IsDigit(item))
                {
                    dateNumbers += item.ToString();
                }
            }
            var intBirthDate = int.Parse(dateNumbers);
            // Task.Run with GetResult blocks the caller until the async proxy call finishes.
            var result = Task.Run(() => GsbProxyService.SabtAhval_PersonInfoAsync(intBirthDate, nationalCode, true)).GetAwaiter().GetResult();
            // Callers get the returned value on success and the service message otherwise, both
            // typed as object.
            if (result.IsSuccessful)
            {
                return result.ReturnValue;
            }
            return result.Message;
        }
        public static object GetTrolleyPrint(int personId)
        {
            var db = DbInstance;
            // The inner join on TrolleyRegionId means a person without a matching region yields
            // null here.
            var Trolley = db.TrolleyPersons.Join(db.TrolleyRegions,
                t => t.TrolleyRegionId,
                r => r.TrolleyRegionId,
                (trol, region) => new { troly= trol, region = region }).Where(trp => trp.troly.TrolleyPersonId==personId).FirstOrDefault();
            // Picks the first attachment of type 107 whose FnId equals the person's id.
            var image = db.FileAttachments.Where(x => x.FileAttachmentTypeId == 107 && x.FnId == Trolley.troly.TrolleyPersonId).FirstOrDefault();
            return new {
                 LicenseNumber= Trolley.troly.LicenseNumber,
                 ValidityDate = Trolley.troly.CreatedDate.Value.AddYears(1),
                 FullName = Trolley.troly.FullName,
                 NationalCode = Trolley.troly.NationalCode,
                 Region = Trolley.region.Title,
                 Base64String = "data:image/"+image.Extension+";base64,"+Convert.ToBase64String(image.FileContent)
            };
        }
    }
}
