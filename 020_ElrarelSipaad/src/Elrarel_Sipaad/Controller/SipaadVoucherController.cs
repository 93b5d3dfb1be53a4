/*
 * Exposes authorized Web API actions that pass request models straight to the static
 * SipaadVoucherServices methods and return their results unchanged. The two insert actions await
 * asynchronous HttpClient posts. The inquiry and get actions run synchronous posts and return
 * plain objects. TestUserPass fetches the goods list from the remote service and stores each entry
 * through a new Entity Framework context.
 */
using Elrarel.Sipaad;
using Elrarel.Sipaad.Model;
using Elrarel.Sipaad.Services;
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Sipaad.Controllers
{

	[Authorize]
	[ShowInSwagger(true, "Developers")]
	public class SipaadVoucherController : ApiController
	{
		#region "Database Declaration"	
		/// <summary>
		/// Each read creates a new context, so a caller must keep the instance it got; two reads
		/// give two separate change trackers.
		/// </summary>
		static ElrarelEntities DbInstance { get => new ElrarelEntities(); }
		#endregion
		[HttpPost]
		public async Task<ServiceResult> InsertVoucher([FromBody] WS01_InsertBOL_Model model)
		{
			return await SipaadVoucherServices.WS01_InsertBOLAsync(model);
		}

        [HttpGet]
        public object GetInquery([FromUri] string fromDate, [FromUri] string toDate, [FromUri] int? startRow)
        {
			WS15_InquiryBOL_Model model = new WS15_InquiryBOL_Model();
			model.FromDate = fromDate;
			model.ToDate = toDate;
			model.StartRow = startRow;

			// model is a WS15_InquiryBOL_Model, so this binds to the object-returning overload,
			// which posts to WS10_GetBOL rather than WS15_InquiryBOL; PostalCode stays 0.
			return SipaadVoucherServices.WS15_InquiryBOL(model);

        }

		[HttpPost]
        public async Task<ServiceResult> InsertVoucherDaily([FromBody] WS08_InsertBOLDaily_Model model)
        {
			return await SipaadVoucherServices.WS08_InsertBOLDaily(model);
        }
        [HttpPost]
        public object WS10_GetBOL([FromBody] WS15_InquiryBOL_Model model)
        {
			return SipaadVoucherServices.WS10_GetBOL(model);
        }

        [HttpGet]
        public object TestUserPass()
        {

			var context = DbInstance;

			ServiceResult resultService = SipaadVoucherServices.WS34_GetBaseInfoGood(new BaseSipaad());
			// On success ReturnValue is the raw response text, which must be a JSON array of
			// Key/Value pairs; for example [{"Key":1,"Value":"x"}] adds one row with Id 1 and
			// Title x.
			var serviceResultObject = JsonConvert.DeserializeObject<List<WS33_GetBaseInfoPackingTypeModel>>(resultService.ReturnValue.ToString());

			foreach (var item in serviceResultObject)
			{
				context.BaseInfoGoods.Add(new BaseInfoGoods() { Id = item.Key, Title = item.Value });
			}

			// r is the count of rows SaveChanges wrote, and the action returns that number as its
			// result.
			int r= context.SaveChanges();
			return r;
			
        }

    }
}
