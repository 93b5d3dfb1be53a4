/*
 * Exposes voucher operations as Web API endpoints, handing each request straight to
 * BaseTablesService, VoucherService or UssdServices. Lookup-table reads and voucher searches pass
 * their parameters through unchanged. The create endpoints first fill in the requester from the
 * authenticated identity, normalize the model where needed, and then call VoucherService.SaveAsync
 * with a different constant per endpoint. Failures in those saves are logged and returned as an
 * unsuccessful ServiceResult instead of an exception.
 */
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Vouchers.Models;
using Elrarel.Vouchers.Services;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Elrarel.Web.Share.Enums;
using Elrarel.Web.Share.ExtensionMethods;
using PA.Framework;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Vouchers.Controllers
{
    /// <summary>
    /// Web API's Authorize attribute applies to every action here, so RequestContext.Principal in
    /// the create endpoints normally belongs to an authenticated caller.
    /// </summary>
    [Authorize]
    [ShowInSwagger(false)]
    public class VoucherController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> Times()
        {
            return await BaseTablesService.Times();
        }

        [HttpGet]
        public async Task<ServiceResult> Regions()
        {
            return await BaseTablesService.Regions();
        }

        [HttpGet]
        public async Task<ServiceResult> Streets(int regionId)
        {
            // The regionId is forwarded unchanged, so callers take it from the ids returned by
            // Regions.
            return await BaseTablesService.Streets(regionId);
        }

        [HttpGet]
        public async Task<ServiceResult> Goods()
        {
            return await BaseTablesService.Goods();
        }
        
        [HttpGet]
        public async Task<ServiceResult> USSDGoods()
        {
            // The service returns a result synchronously, so nothing is awaited even though the
            // action is async.
            return UssdServices.UssdVoucherGoods();
        }

        [HttpGet]
        public async Task<ServiceResult> Weights()
        {
            return await BaseTablesService.Weights();
        }
        

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> Weights2()
        {
            // Unlike Weights, this returns an IQueryable marked PaQueryable instead of a
            // ServiceResult.
            return await BaseTablesService.Weights2();
        }

        [HttpGet]
        public async Task<ServiceResult> Packings()
        {
            return await BaseTablesService.Packings();
        }

        [HttpGet]
        public async Task<ServiceResult> Peronalities()
        {
            return await BaseTablesService.Peronalities();
        }

        [HttpGet]
        public async Task<ServiceResult> RecentPlatesRequest(string userName)
        {
            return await VoucherService.RecentPlatesRequest(userName);
        }

        [HttpGet]
        public async Task<ServiceResult> CountVoucherToday(int plate)
        {
            return await VoucherService.CountVoucherToday(plate);
        }

        [HttpGet]
        public async Task<ServiceResult> PlateIfExist(string plateNo)
        {
            return await VoucherService.PlateIfExist(plateNo);
        }

        [HttpGet]
        public async Task<ServiceResult> InqueryByTrackingCode(int trackingCode)
        {
            return await VoucherService.InquiryByTrackingCode(trackingCode);
        }

        [HttpGet]
        public async Task<ServiceResult> Inquery(DateTime? fromDate = null, DateTime? toDate = null, int skip = 0, int take = 30, string plateNo = null, string requestByUserName = null)
        {
            // Paging uses skip/take offsets; for page 3 with 30 rows per page, send skip=60 and
            // take=30.
            return await VoucherService.Inquiry(fromDate, toDate, skip, take, plateNo, requestByUserName);
        }

        /// <summary> Inquery Count </summary>
        [HttpGet]
        public async Task<object> InqueryCount(DateTime? fromDate = null, DateTime? toDate = null, string plateNo = null, string requestByUserName = null)
        {
            // Uses the same filters as Inquery without skip/take, so it can report the total that
            // Inquery pages through.
            return await VoucherService.InquiryCount(fromDate, toDate, plateNo, requestByUserName);
        }

        [HttpPost]
        public async Task<ServiceResult> CreateByCompanies(VoucherModel voucher)
        {
            try
            {
                // The authenticated identity's name replaces any RequestedByUserName the client
                // sent; a client-supplied value survives only when the identity is not
                // authenticated.
                if (RequestContext.Principal.Identity.IsAuthenticated)
                {
                    voucher.RequestedByUserName = RequestContext.Principal.Identity.Name;
                }

                // The whole model is normalized before saving, so the service receives digits
                // already converted by ToEnglishNumbers.
                StringExtensions.ToEnglishNumbers(voucher);
                
                // The second argument is 4 here, 2 in CreateByAPP and 1 in CreateByWeb; this is
                // the only difference in how the three endpoints call SaveAsync.
                return await VoucherService.SaveAsync(voucher, 4);
            }
            catch (Exception e)
            {
                // Any exception, including one from normalization, is recorded through ElmahLog
                // and then replaced by a fixed unsuccessful result, so the caller never receives
                // exception details.
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }
        }

        [ShowInSwagger(true, "Developers")]
        [HttpPost]
        public async Task<ServiceResult> CreateByUSSD(UssdVoucherModel voucher)
        {
            // There is no try/catch here, so exceptions from CreateByUssd are not converted into
            // the fixed unsuccessful result used by the other create endpoints.
            return await UssdServices.CreateByUssd(voucher);
        }

        [ShowInSwagger(true, "Developers")]
        [HttpPost]
        public async Task<ServiceResult> CreateByAPP(VoucherModel voucher)
        {
            try
            {
                if (RequestContext.Principal.Identity.IsAuthenticated)
                {
                    voucher.RequestedByUserName = RequestContext.Principal.Identity.Name;
                }


                // When the Esfahan customization is active, the name is lowercased before the
                // portal suffix is stripped, so "Driver1" plus the suffix in any letter case
                // becomes "driver1". If the name is still null, ToLower throws and the catch
                // returns the unsuccessful result.
                if (SystemSettings.Customize == CustomizeEnums.Esfahan)
                    voucher.RequestedByUserName = voucher.RequestedByUserName.ToLower().Replace("@cityportal.example", "");


                // Unlike CreateByWeb and CreateByCompanies, this endpoint does not call
                // ToEnglishNumbers before saving.
                return await VoucherService.SaveAsync(voucher, 2);
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }
        }


        [ShowInSwagger(true, "Developers")]
        [HttpPost]
        public async Task<ServiceResult> CreateByWeb(VoucherModel voucher)
        {
            try
            {
                if (RequestContext.Principal.Identity.IsAuthenticated)
                {
                    voucher.RequestedByUserName = RequestContext.Principal.Identity.Name;
                }

                StringExtensions.ToEnglishNumbers(voucher);


                return await VoucherService.SaveAsync(voucher, 1);
            }
            catch (Exception e)
            {
                e.ElmahLog();
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS, null, "پيام سيستم", false);
            }
        }

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> VouchersList([FromUri]string plateNo, [FromUri]int companyId, [FromUri]DateTime? voucherDate)
        {
            // The end date is passed as null, so this and VouchersListD2D share one service method
            // that differs only in the upper date bound.
            return await VoucherService.VouchersListAsync(plateNo, companyId, voucherDate, null);
        }

        [HttpGet]
        [PaQueryable]
        public async Task<IQueryable> VouchersListD2D([FromUri]string plateNo, [FromUri]int companyId, [FromUri]DateTime? voucherDateFrom, [FromUri]DateTime? voucherDateTo)
        {
            return await VoucherService.VouchersListAsync(plateNo, companyId, voucherDateFrom, voucherDateTo);
        }

        [PaQueryable]
        [HttpGet]
        public async Task<object> GetByInformationId(int voucherInformationId)
        {
            return await VoucherService.GetByInformationId(voucherInformationId);
        }

        
        [PaQueryable]
        [HttpGet]
        public async Task<object> GetVoucherCountAndPercentageByDateAndPlateType([FromUri] string plate, [FromUri]DateTime? fromDate, [FromUri] DateTime? toDate)
        {
            // The plate value "1" is replaced with null before querying, so the service receives
            // no plate value.
            if (plate == "1") plate = null; //همه پلاک پلاک ها

            // Both dates must be supplied, because Value on a null DateTime? throws
            // InvalidOperationException before the service is called.
            var query = VoucherService.VoucherCountAndPercentageByDateAndPlateTypeAsync(fromDate.Value, toDate.Value, plate);
            return await query;
        }
    }
}
