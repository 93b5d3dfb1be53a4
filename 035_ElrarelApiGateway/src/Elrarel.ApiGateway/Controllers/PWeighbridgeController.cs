/*
 * Accepts and queries weighbridge records. Each implemented action passes its arguments straight
 * to a static WeighbridgeService method and returns the result, with no state kept in the
 * controller. Class-level Authorize applies to every action, and GetInQuery2 adds a role check.
 */
using Elrarel.Monitoring;
using Elrarel.Weighbridge.Models;
using Elrarel.Weighbridge.Services;
using Elrarel.Web.Share.Attributes;
using System;
using System.Web.Http;
using System.Web.Http.Description;
using Elrarel.Share;
using PA.Framework;

namespace Elrarel.Weighbridge.Controllers
{
    [Authorize, ShowInSwagger(true, "Developers")]
    public class PWeighbridgeController : ApiController
    {
        [HttpPost]
        public async System.Threading.Tasks.Task<ServiceResult> Add([FromBody] WeighbridgeModel data,
         string requestByUserName)
        {
            // InsertLog runs on the model with the caller-supplied user name before AddAsync
            // receives both. requestByUserName has no FromBody, so it is bound from the query
            // string while the model comes from the body.
            data.InsertLog(requestByUserName);
            return await WeighbridgeService.AddAsync(data, requestByUserName);
        }

        [PaQueryable]
        public ServiceResult PlateNo(string plateNo)
        {
            return null;
        }

        [PaQueryable]
        public ServiceResult GetAll(int index, int rowCount)
        {
            return null;
        }

        [PaQueryable]
        public System.Linq.IQueryable GetInQuery
            ([FromUri]string plaqueValue, [FromUri]int top,[FromUri]int skip)
        {
            return WeighbridgeService.GetInQuery(plaqueValue, top,skip);
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5")]
        [PaQueryable]
        public object GetInQuery2([FromUri] string plaqueValue,
            [FromUri] DateTime? fromDate,
            [FromUri] DateTime? toDate,
            [FromUri] string fromTime,
            [FromUri] string toTime)
        {
            return WeighbridgeService.GetInQuery2(plaqueValue, fromDate, toDate, fromTime, toTime);
        }

        [PaQueryable]
        public System.Linq.IQueryable GetSummaryByDate([FromUri] DateTime? fromDate, [FromUri] DateTime? toDate)
        {
            return WeighbridgeService.GetSummaryByDate(fromDate, toDate);
        }
    }
}
