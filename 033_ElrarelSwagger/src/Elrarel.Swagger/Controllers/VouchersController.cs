using Elrarel.Monitoring;
using Elrarel.Share;
using Elrarel.Web.Share;
using Elrarel.Vouchers.Models;
using Elrarel.Vouchers.Services;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using ApiController = System.Web.Http.ApiController;
using HttpGetAttribute = System.Web.Http.HttpGetAttribute;
using HttpPostAttribute = System.Web.Http.HttpPostAttribute;

namespace Elrarel.Web.Swagger.Controllers
{
    [Authorize]
    [Web.Share.Attributes.ShowInSwagger(true, "Developers")]
    [DisplayName("Vouchers      باربگ")]
    public class VouchersController : ApiController
    {
        #region Base Tables
        /// <summary>
        /// لیست زمان های ثبت سفارش
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Times()
        {
            return await BaseTablesService.Times();
        }

        /// <summary>
        /// لیست مکان ها
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Regions()
        {
            return await BaseTablesService.Regions();
        }

        /// <summary>
        /// لیست معابر 
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Streets(int regionId)
        {
            return await BaseTablesService.Streets(regionId);
        }

        /// <summary>
        /// انواع کالا
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Goods()
        {
            return await BaseTablesService.Goods();
        }


        /// <summary>
        /// انواع کالا برای شماره گیر 
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> USSDGoods()
        {
            return UssdServices.UssdVoucherGoods();
        }

        /// <summary>
        /// انواع وزن
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Weights()
        {
            return await BaseTablesService.Weights();
        }

        /// <summary>
        /// انواع بسته بندی
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Packings()
        {
            return await BaseTablesService.Packings();
        }
        #endregion

        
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
        /// <summary>
        /// اطلاع گیری از وضعیت حواله بر اساس شماره پیگیری
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> InqueryByTrackingCode(int trackingCode)
        {
            return await VoucherService.InquiryByTrackingCode(trackingCode);
        }

        /// <summary>
        /// استفلام داده های حواله
        /// </summary>
        [HttpGet]
        public async Task<ServiceResult> Inquery(DateTime? fromDate = null, DateTime? toDate = null,
                                                 int skip = 0, int take = 30, string plateNo = null, string requestByUserName = null)
        {
            return await VoucherService.Inquiry(fromDate, toDate, skip, take, plateNo, requestByUserName);
        }


        /// <summary>
        /// تعداد داده قابل استفلام
        /// </summary>
        [HttpGet]
        public async Task<dynamic> InqueryCount(DateTime? fromDate = null, DateTime? toDate = null,
                                                string plateNo = null, string requestByUserName = null)
        {
            return await VoucherService.InquiryCount(fromDate, toDate, plateNo, requestByUserName);
        }

        /// <summary>
        /// ثبت حواله اینترنتی خوده واحدهای شرکت حمل و نقل
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> CreateByCompanies(VoucherModel voucher)
        {
            if (RequestContext.Principal.Identity.IsAuthenticated)
            {
                voucher.RequestedByUserName = RequestContext.Principal.Identity.Name;
            }

            return await VoucherService.SaveAsync(voucher, (int)Const.CHANNEL_TYPE.COMPANY);
        }

        /// <summary>
        /// ثبت حواله اینترنتی تلفن همراه
        /// توجه مقدار این پارامتر همیشه باید 1 باشد مگر برای موارد خاص که برای کد معرفی 9 باشد
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> CreateByUSSD(UssdVoucherModel voucher)
        {
            return await UssdServices.CreateByUssd(voucher);
        }


        /// <summary>
        /// ثبت حواله اینترنتی تلفن همراه
        /// توجه مقدار این پارامتر همیشه باید 1 باشد مگر برای موارد خاص که برای کد معرفی 9 باشد
        /// </summary>
        [HttpPost]
        public async Task<ServiceResult> CreateByAPP(VoucherModel voucher)
        {
            try
            {
                voucher.InsertLog("Debug");
                if (RequestContext.Principal.Identity.IsAuthenticated)
                {
                    voucher.RequestedByUserName = RequestContext.Principal.Identity.Name.ToLower().Replace("@city-portal.example", "");
                }
                voucher.RequestedByUserName = voucher.RequestedByUserName.ToLower().Replace("@city-portal.example", "");
                return await VoucherService.SaveAsync(voucher, (int)Const.CHANNEL_TYPE.APP);
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }


    }
}
