/*
 * Stores a card-reader transaction sent by the PC-POS client, stamped with the server's user and
 * time, and returns its Id for the client to keep.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.ExtensionMethods;
using System;
using System.Threading.Tasks;
using static Elrarel.Web.Share.Const;

namespace Elrarel.Web.PcPos.Services
{
    /// <summary>تراکنش هایی که برنامه PC-POS دفتر پس از پرداخت با کارتخوان ارسال می کند</summary>
    public class TransactionService
    {
        static ElrarelEntities DbInstance => new ElrarelEntities();

        /// <summary>ثبت یک تراکنش کارتخوان؛ شناسه ثبت شده (ServerId برنامه) برگردانده می شود</summary>
        public static async Task<ServiceResult> SaveTransactionAsync(PosTransactions item)
        {
            if (item == null)
            {
                return ServiceResult.GetUnSuccessful("اطلاعات تراکنش ارسال نشده است");
            }

            try
            {
                var db = DbInstance;
                // The logged-in user's name overrides what the client sent; the client's value is
                // kept only when no user is known.
                item.RequestByUser = Elrarel.Web.Share.Security.CurrentUser.CurrentUserInfo?.UserName ?? item.RequestByUser;
                item.CreateDate = DateTime.Now;
                item.IsDeleted = false;
                db.PosTransactions.Add(item);
                // Id is read after saving, so any key the store generated is in the answer. If
                // nothing is saved, the result is MESSAGE_UN_Added; an exception is logged to
                // Elmah and gives MESSAGE_UN_SUCCESS.
                if (await db.SaveChangesAsync() > 0)
                {
                    return ServiceResult.GetSuccessful(MESSAGE_SUCCESS, item.Id);
                }
                return ServiceResult.GetUnSuccessful(MESSAGE_UN_Added);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful(MESSAGE_UN_SUCCESS);
            }
        }
    }
}
