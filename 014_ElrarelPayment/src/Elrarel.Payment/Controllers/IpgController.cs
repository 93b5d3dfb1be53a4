/*
 * Starts an online card payment. It saves a transaction for the amount, uses that transaction's id
 * as the invoice id, picks a gateway service from the deployment's Customize setting, and
 * repackages the gateway's reply as the result. The transaction must be saved first, because the
 * gateway calls need its id and bill fields.
 */
using System;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Payment.Services;
using Elrarel.Payment.WebProviders.AsanPardakht;
using Elrarel.Payment.WebProviders.BehPardakht;
using Elrarel.Payment.WebProviders.IranKish;
using Elrarel.Payment.WebProviders.Pec;
using Elrarel.Payment.WebProviders.Sep;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Security;
using PA.Framework;
using StringExtensions = Elrarel.Share.Extensions.StringExtensions;

namespace Elrarel.Payment.Controllers
{
    [ShowInSwagger(true, "Developers")]
    [AllowAnonymous]
    public class IpgController : ApiController
    {
        [HttpPost]
        public async Task<ServiceResult> PayByIpg([FromBody]int amount)
        {
            try {
                // If the save fails, its own result is returned unchanged and no gateway is
                // contacted.
                var resultSaveTransaction = await TransactionsService.SaveTransaction(amount);
                if (!resultSaveTransaction.IsSuccessful) return resultSaveTransaction;
                var result = (Web.DAL.Transactions) resultSaveTransaction.ReturnValue;
                var invoiceId = result.TransactionId;
                // The signed-in user's cell phone goes to the gateway. Some branches pass it as a
                // string, and others convert it to a number first.
                var mobileNumber = CurrentUser.CurrentUserInfo.CellPhone;
                ServiceResult htmlResponseResult;
                switch (Web.Share.SystemSettings.Customize) {
                    case CustomizeEnums.Evnemex:                        
                        htmlResponseResult = await PecService.PayAsync(invoiceId, amount,mobileNumber.ToInt64());
                        break;
                    case CustomizeEnums.Zenritor:
                        // Only this branch sends the saved transaction's BillId and PayId, so it
                        // makes a bill payment rather than a plain one.
                        htmlResponseResult = await AsanPardakhtService.BillPayAsync(invoiceId, result.BillId,result.PayId ,amount, mobileNumber);
                        break;
                    case CustomizeEnums.Fennodex:
                        htmlResponseResult = await AsanPardakhtService.PayAsync(invoiceId, amount, mobileNumber);
                        break;
                    case CustomizeEnums.Ralmera:
                        htmlResponseResult = await IranKishService.PayAsync(invoiceId, amount, mobileNumber);
                        break;
                    case CustomizeEnums.Drasadex:
                        htmlResponseResult = await SepIPGService.PayAsync(invoiceId, amount, mobileNumber.ToLong());
                        break;
                    case CustomizeEnums.Bonab:
                        htmlResponseResult = await BehPardakhtService.PayAsync(invoiceId, amount, mobileNumber.ToLong());                        
                        break;
                    // These settings fail without calling any gateway. The transaction saved above
                    // is left in place.
                    case CustomizeEnums.Esfahan:
                    case CustomizeEnums.Qom:
                    case CustomizeEnums.Tabriz:
                    case CustomizeEnums.Demo:
                        return ServiceResult.GetUnSuccessful("Not Implimented");
                    default:
                        // Any other Customize value also fails, with a fixed message.
                        return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
                }

                // On success, the gateway's ReturnValue is passed on under the standard success
                // message. On failure, only the gateway's message is kept.
                if (htmlResponseResult.IsSuccessful) {
                    return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, htmlResponseResult.ReturnValue);
                }
                return ServiceResult.GetUnSuccessful(htmlResponseResult.Message);
            }
            catch (Exception ex) {
                // The exception is logged and replaced with a generic failure message, so no
                // exception details reach the caller.
                ex.ElmahLog();
                return ServiceResult.GetUnSuccessful("خطای ارتباط با سرور");
            }
        }       
    }
}
