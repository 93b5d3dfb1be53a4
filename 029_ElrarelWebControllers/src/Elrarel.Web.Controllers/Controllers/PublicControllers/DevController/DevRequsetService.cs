/*
 * Serves development-request data from the entity context: develop types and subsystems as
 * id/title lookup lists, a query of requests joined with their type and state titles, and a method
 * that finds a request by the model's id and builds a new request record from the model. Each
 * method opens its own context through DbInstance, so no state is shared between calls.
 */
using System;
using System.Linq;
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Security;

namespace Elrarel.Web.Controllers.CControllers
{
    public class DevRequsetService
    {
        /// <summary>
        /// Every read of this property constructs a new context rather than reusing one.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();
        public static object DevelopTypes()
        {
            var db = DbInstance;
            // ToList runs the query at once, returning id/title pairs typed as object.
            return db.DevelopTypes.Select(p => new { p.DevelopTypeId, p.Title }).ToList();
        }

        public static object SubSystems()
        {
            var db = DbInstance;
            return db.SubSystems.Select(p => new { p.SubSystemId, p.Title }).ToList();
        }

        public static System.Linq.IQueryable Requests()
        {
            var db = DbInstance;
            // The result stays a deferred query, so callers can add filtering or paging and it
            // runs when enumerated.
            return db.DevelopRequests.Select(p => new { p.RequestId, DevelopType = p.DevelopTypes.Title, DevelopState = p.DevelopStates.Title, p.Title, p.RequestBy, p.CreateDate, p.TimeConsume, p.AcceptBy, p.AcceptDate }).AsQueryable(); ;
        }

        public static ServiceResult InsertUpdate(DevRequestModel param)
        {
            var db = DbInstance;
            // Null when no stored request has the model's RequestId.
            var dbDevRequests = db.DevelopRequests.FirstOrDefault(p => p.RequestId == param.RequestId);

            DevelopRequests item = new DevelopRequests
            {
                SubSystemId = param.SubSystemId,
                DevelopTypeId = param.DevelopTypeId,
                DevelopStateId = 1,
                Title = param.Title,
                RequestBy = CurrentUser.CurrentUserInfo.UserName,
                CreateDate = DateTime.Now,
                TimeConsume = 0
            };
            return null;
        }
    }
}
