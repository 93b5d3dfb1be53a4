/*
 * Sends a vouchers SMS to the owner of one vehicle found by mobile number, and charges one
 * voucher's daily traffic tax from a wallet. The SMS path finds the vehicle, builds a SendSmsModel
 * whose body is an enum display name, and logs the outcome against the vehicle id and job id. The
 * tax path prices the tax by the vehicle's car category and age, debits the wallet, and on success
 * sets the voucher's DevCode to 0 and saves. Failures inside the try blocks are logged and not
 * rethrown.
 */
using System;
using System.Linq;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.ProxyServices.Services;
using System.Threading.Tasks;
using Elrarel.Models.SMS;
using Elrarel.Customize.Fennodex.Enums;
using Elrarel.Monitoring;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;
using Elrarel.Web.Share.ExtensionMethods;

namespace Elrarel.Customize.Fennodex.BGServices.Services
{
    public class FennodexVoucherService
    {
        /// <summary>
        /// Returns a new context on every read, so each method captures it once into a local and
        /// uses that one context throughout.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static async Task FennodexVouhersBansMehrAsync(string mobileNumber, long jobId , bool isResendToday)
        {
            var db = DbInstance;
            // Picks the highest VehicleId among vehicles with this owner phone; for example, if
            // vehicles 10 and 42 share the number, 42 is used. The lookup sits before the try, so
            // its exceptions reach the caller.
            var selectedLic =  db.Vehicles.AsNoTracking().Where(p => p.OwnerCellPhone == mobileNumber).OrderByDescending(p => p.VehicleId).FirstOrDefault();
            try
            {
                string msg = FennodexSmsMessagesEnums.VouchersSms.GetDisplayName();
                await SmsProxyService.SendSaveSmsAsync(new SendSmsModel
                {
                    SubSystemId = 2,
                    SystemMessageId = (int)FennodexSmsMessagesEnums.VouchersSms,
                    FnKeyId = selectedLic.VehicleId,
                    MobileNumber = selectedLic.OwnerCellPhone.ToInt64(),
                    FromUserName = "Service",
                    ToUserName = selectedLic.OwnerUserName,
                    PlateNo = selectedLic.PlateNo,
                    NationalCode = selectedLic.OwnerNationalCode,
                    NationalId = selectedLic.OwnerNationalCode,
                    MessageBody = msg,
                    WithHeader = true,
                    WithRef = true,
                    FromUserId = 0,
                    JobId = jobId
                });
                // Reached only when sending did not throw, so a success log means the send call
                // completed.
                selectedLic.ServiceJustLog(selectedLic.VehicleId,jobId);
            }
            catch (Exception ex)
            {
                selectedLic.ServiceLog(selectedLic.VehicleId, ex.Message, jobId : jobId);
                ex.ElmahLog();
            }
        }

        public static async Task FennodexPayDailyTaxAsync(long voucherId , long jobId )
        {
            var db = DbInstance;
            // Loaded with tracking, unlike the vehicle below, so the DevCode change is written by
            // SaveChanges on the same context.
            var selectedVoucher = db.VoucherInformations.FirstOrDefault(p => p.VoucherInformationId == voucherId);
            var selectedVehicle = db.Vehicles.AsNoTracking().FirstOrDefault(p => p.VehicleId == selectedVoucher.VehicleId);

            try
            {
                var productInq =  ProductService.DailyTrafficTaxPrice((int)selectedVehicle.CarCategoryId, (int)selectedVehicle.Age);
                // A failed price inquiry is logged with its inputs and ends the call before any
                // wallet debit.
                if (!productInq.IsSuccessful)
                {
                    new { selectedVoucher.VoucherInformationId, selectedVehicle.CarCategoryId, selectedVehicle.Age }.ServiceLog(selectedVoucher.VoucherInformationId, productInq.Message,jobId:jobId);
                    return;
                }

                var product = (ProductModel)productInq.ReturnValue;
                var walletReq = new TransactionModel
                {
                    Amount = product.Amount,
                    RequestedByUser = selectedVoucher.RequestedByUserName,
                    FnId = selectedVoucher.VoucherInformationId,
                    RequestedBy_OfficeUsername = selectedVoucher.RequestedBy_OfficeUsername,
                    ProductId = product.ProductId,
                    ProductTypeId = product.ProductTypeId,
                    MoreDetails = "پلاک : " +selectedVoucher.PlateNo.Plate2HumanRead()+ " - تاریخ تردد : " + selectedVoucher.VoucherDate.ToShamsiShortDateString()+ " - " 
                };
                var payResult =  await WalletService.DecreaseWalletAsync(walletReq,true);
                if (payResult.IsSuccessful)
                {
                    // Setting DevCode to 0 takes the voucher out of the DevCode > 30000 selection
                    // in FennodexVoucherThreadManager, so a paid voucher is not charged again on a
                    // later run.
                    selectedVoucher.DevCode = 0;
                    db.SaveChanges();
                    new { selectedVoucher.VoucherInformationId, selectedVehicle.CarCategoryId, selectedVehicle.Age, product.Amount }.ServiceJustLog(selectedVoucher.VoucherInformationId, jobId);
                    return;
                }
                // A failed debit leaves the voucher unchanged, so it stays selectable for the next
                // run.
                new { selectedVoucher.VoucherInformationId, selectedVehicle.CarCategoryId, selectedVehicle.Age, product.Amount }.ServiceLog(selectedVoucher.VoucherInformationId, payResult.Message,jobId:jobId);
            }
            catch (Exception ex)
            {
                ex.ElmahLog();
                new { selectedVoucher.VoucherInformationId, selectedVehicle.CarCategoryId, selectedVehicle.Age }.ServiceLog(selectedVoucher.VoucherInformationId, ex.Message, jobId: jobId);
            }

        }
        
    }
}
