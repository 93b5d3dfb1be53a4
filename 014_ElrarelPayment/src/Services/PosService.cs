/*
 * Records a withdrawal transaction for a chosen user on behalf of the logged-in office user, then
 * passes it to the city-specific payment service selected by SystemSettings.Customize. The target
 * user is looked up first, then the office user, whose POS IP is required and copied into the
 * payment parameters. The transaction is saved in Created status before dispatch, so the gateway
 * receives its TransactionId.
 */
using Elrarel.Customize.Drasadex.Services;
using Elrarel.Customize.Ralmera.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Elrarel.Models.Payment;
using System;
using System.Linq;
using Elrarel.Share.Extensions;
using Elrarel.Share;
using System.Threading.Tasks;

namespace Elrarel.Payment.Services
{
    public class PosService
    {
        /// <summary>
        /// Each read builds a new context, so PayByPosAsync reads it once and uses that one
        /// instance for both lookups and the save.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Returns an unsuccessful result without saving anything if the target user is missing or
        /// the office user has no POS IP.
        /// </summary>
        public async static Task<ServiceResult> PayByPosAsync(PaymentsModel paymentParam)
        {
            #region ثبت تراکنش

            ElrarelEntities db = DbInstance;

            var selectedUser = db.Users.FirstOrDefault(p => p.UserName == paymentParam.UserName);

            if (selectedUser == null)
            {
                return ServiceResult.GetUnSuccessful("کاربر مورد نظر یافت نشد");
            }

            {
                var currentUser = db.Users.FirstOrDefault(p => p.UserName == CurrentUser.CurrentUserInfo.UserName);

                if (currentUser == null || currentUser.PosIP.IsNullOrEmptyOrWhiteSpace())
                {
                    return ServiceResult.GetUnSuccessful("برای این کاربر POS تعریف نشده است");
                }

                // Replaces any IP the caller supplied with the office user's POS IP, and that IP
                // is what both gateway calls receive.
                paymentParam.IP = currentUser.PosIP;
            }

            var currentTransaction = db.Transactions.Add(new Transactions()
            {
                Amount = (long)paymentParam.Amount,
                TransactionGUID = Guid.NewGuid(),
                TransactionTypeId = Convert.ToInt32(TransactionTypeEnum.Withdrawal),
                CreateDate = DateTime.Now,
                TransactionStatusId = Convert.ToInt32(TransactionStatusEnum.Created),
                UserId = selectedUser.UserId,
                RequestedByUser = selectedUser.UserName,
                RegYear = DateTime.Now.ToShamsiYear(),
                RegMonth = DateTime.Now.ToShamsiMonth(),
                RegDay = DateTime.Now.ToShamsiDay(),
                RequestedBy_OfficeUsername = CurrentUser.CurrentUserInfo.UserName,
                TransactionSourceTypeId = Convert.ToInt32(WebProviders.TransactionSourceTypeEnum.Office)
            });

            // Saving here gives the new transaction its TransactionId, which both gateway calls
            // below use.
            db.SaveChanges();

            #endregion

            // For any other customization the transaction has already been saved, but no payment
            // is attempted.
            switch (SystemSettings.Customize)
            {
                case Elrarel.Web.Share.Enums.CustomizeEnums.Ralmera:
                    return await RalmeraPaymentService.PaymentAsync(currentTransaction.TransactionId, paymentParam.Amount, isTest: false, clientIp: paymentParam.IP);

                case Elrarel.Web.Share.Enums.CustomizeEnums.Drasadex:
                    return await DrasadexPaymentService.PaymentAsync(currentTransaction.TransactionId, paymentParam.Amount, payByWeb: false, posIP: paymentParam.IP);

                default:
                    return ServiceResult.GetUnSuccessful("این سرویس برای شهر جاری تعریف نشده است");
            }
        }
    }
}
