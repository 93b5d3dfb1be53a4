/*
 * Exposes the USSD voucher operations as Web API actions. Each action passes its input straight to
 * the matching UssdServices method and returns that result unchanged. Authorize applies to every
 * action, so all of them need an authenticated caller. The GET actions read their arguments from
 * the query string, and the two POST actions take a RequestVouchersModel from the request body.
 */
using Elrarel.Share;
using Elrarel.Vouchers.Models;
using Elrarel.Vouchers.Services;
using Elrarel.Web.Share.Attributes;
using System.Web.Http;

namespace Elrarel.Vouchers.Old.Controllers
{
    /// <summary>
    /// درگاه USSD باربرگ: DesktopModules/ElrarelServices/API/Office/{action} (Global.asax.cs)
    /// </summary>
    [Authorize]
    [ShowInSwagger(false)]
    public class OfficeController : ApiController
    {
        [HttpGet]
        public ServiceResult VoucherGoods()
        {
            return UssdServices.VoucherGoods();
        }

        [HttpGet]
        public ServiceResult GoodsOnVoucher([FromUri] int voucherInformationId)
        {
            return UssdServices.GoodsOnVoucher(voucherInformationId);
        }

        [HttpGet]
        public object VoucherTimes()
        {
            return UssdServices.VoucherTimes();
        }

        [HttpGet]
        public object VoucherRegions()
        {
            return UssdServices.VoucherRegions();
        }

        /// <summary>
        /// The plate is passed on as raw text, and any parsing is left to UssdServices.
        /// </summary>
        [HttpGet]
        public ServiceResult Vehicles([FromUri] string Plate)
        {
            return UssdServices.Vehicles(Plate);
        }

        [HttpGet]
        public ServiceResult VehiclesByNCode([FromUri] string NCode)
        {
            return UssdServices.VehiclesByNCode(NCode);
        }

        /// <summary>
        /// The list action and the count action bind the same model type and forward it unchanged.
        /// </summary>
        [HttpPost]
        public ServiceResult RequestVouchers(RequestVouchersModel context)
        {
            return UssdServices.RequestVouchers(context);
        }

        [HttpPost]
        public ServiceResult RequestVouchersCount(RequestVouchersModel context)
        {
            return UssdServices.RequestVouchersCount(context);
        }

        [HttpGet]
        public ServiceResult UssdCheckVoucherPlate([FromUri] long plate)
        {
            return UssdServices.UssdCheckVoucherPlate(plate);
        }

        [HttpGet]
        public ServiceResult UssdDecrypt([FromUri] string plate)
        {
            return UssdServices.UssdDecrypt(plate);
        }
    }
}
