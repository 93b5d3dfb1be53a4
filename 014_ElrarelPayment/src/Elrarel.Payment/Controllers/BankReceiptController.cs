/*
 * Takes a bank receipt as a multipart form with an attached file, turns the form fields into a
 * BankReceiptModel and passes it to BankReceiptService for storage. A second endpoint returns the
 * stored receipts as a query.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Models.Payment;
using Elrarel.Payment.Services;
using Elrarel.Share;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Payment.Controllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class BankReceiptController : ApiController
    {
        [HttpPost]
        [Authorize(Roles = "1,2,5")]
        public async Task<ServiceResult> PayByBankReceipt()
        {
            var request = System.Web.HttpContext.Current.Request;
            // The first posted file becomes the receipt image. It is read before the try block, so
            // it is not covered by the catch below.
            var file = System.Web.HttpContext.Current.Request.Files[0];
            BankReceiptModel model;
            try {
                // A missing ReceiptNumber, an unparsable ReceiptDate or an Amount that is not a
                // whole number (such as "12.5") throws here. The catch turns that into an
                // unsuccessful result that carries the exception.
                model = new BankReceiptModel {
                    ReceiptNumber = request.Form["ReceiptNumber"].ToString(),
                    ReceiptDate = DateTime.Parse(request.Form["ReceiptDate"]),
                    Amount = int.Parse(request.Form["Amount"]),
                    UserName = request.Form["UserName"],
                    ReceiptImage = file
                };
            }
            catch (Exception ex) {
                return ServiceResult.GetUnSuccessful("ذخیره سازی انجام نشد لطفا صحت اطلاعات ورودی را بررسی کنید ", ex);
            }

            return await BankReceiptService.PayByBankReceiptAsync(model);
        }

        [HttpGet]
        [PaQueryable]
        public IQueryable GetAllReceipt() { return BankReceiptService.GetAllReceipt(); }
    }
}
