/*
 * Handles overload data over Web API: passways, car usages, overload invoices and saves of
 * overload models. Every action forwards to a static OverloadService method and returns its
 * result, so the controller holds no state and adds no checks of its own. Class-level Authorize
 * requires an authenticated caller for all of them.
 */
using Elrarel.Share;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using System;
using System.Web.Http;
using System.Web.Http.Description;
using PA.Framework;

namespace Elrarel.Weighbridge.Controllers
{
    [Authorize, ShowInSwagger(true, "Developers")]
    public class OverloadController : ApiController
    {
        [HttpPost]
        public object SavePassway(OverloadPassways data)
        {
            return OverloadService.SavePassway(data);
        }

        [HttpGet]
        [PaQueryable]
        public object GetPassway(string title)
        {
            return OverloadService.GetPassway(title);
        }

        [HttpPost]
        public object DeletePassway([FromBody] Int32? id)
        {
            return OverloadService.DeletePassway(id);
        }

        [HttpGet]
        [PaQueryable]
        public object GetAllCarUsageParentAdmin(bool? isParent)
        {
            // This calls the GetAllCarUsageParent overload that takes a string second argument,
            // passing an empty string where the other action passes parentId.
            return OverloadService.GetAllCarUsageParent(isParent, "");
        }

        [HttpGet]
        [PaQueryable]
        public object GetAllCarUsageParent(bool? isParent, int? parentId)
        {
            return OverloadService.GetAllCarUsageParent(isParent, parentId);
        }

        [HttpPost]
        public object DeleteCarUsage([FromBody] Int32? id)
        {
            return OverloadService.DeleteCarUsage(id);
        }

        [HttpPost]
        public object SaveCarUsage([FromBody] OverloadCarUsage data)
        {
            return OverloadService.SaveCarUsage(data);
        }

        /// <summary>
        /// This forwards to GetOverloadLossInQuery, and parentId may be null.
        /// </summary>
        [HttpGet]
        public object GetOverloadInQuery(int? parentId)
        {
            return OverloadService.GetOverloadLossInQuery(parentId);
        }

        [HttpGet]
        public object GetOverloadInvoiceId(Int32 id)
        {
            return OverloadService.GetOverloadInvoiceId(id);
        }

        [HttpGet]
        [PaQueryable]
        public object GetOverloadInvoicesInQuery(DateTime? fromDate, DateTime? toDate, string nationalCode,
            string billingId, string paymentCode, string plateNo, string requestedByUser)
        {
            return OverloadService.GetOverloadInvoicesInQuery(fromDate, toDate, nationalCode,
               billingId, paymentCode, plateNo, requestedByUser);
        }

        [HttpGet]
        public object GetOverloadInvoicesInQueryAdmin(DateTime? fromDate, DateTime? toDate, string nationalCode,
            string billingId, string paymentCode, string plateNo, string requestedByUser)
        {
            return OverloadService.GetOverloadInvoicesInQueryAdmin(fromDate, toDate, nationalCode,
               billingId, paymentCode, plateNo, requestedByUser);
        }

        [HttpPost]
        public async System.Threading.Tasks.Task<ServiceResult> SaveForNavy([FromBody] OverloadModel param)
        {
            return await OverloadService.SaveForNavyAsync(param);
        }

        [HttpPost]
        public async System.Threading.Tasks.Task<ServiceResult> SaveForNationalCode([FromBody] OverloadModel param)
        {
            return await OverloadService.SaveForNationalCodeAsync(param);
        }

        [HttpGet]
        public object GetOverloadPrintInvoiceId(Int32 id)
        {
            return OverloadService.GetOverloadPrintInvoiceId(id);
        }
    }
}
