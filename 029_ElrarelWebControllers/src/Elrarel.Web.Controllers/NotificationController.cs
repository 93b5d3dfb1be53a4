/*
 * Exposes notification queries and changes to signed-in users and passes each call to
 * CNotifications. Listing all notifications and removing one also require one of the listed role
 * ids, while the per-user and admin lists, lookup by id and saving need only sign-in.
 */
using System.Linq;
using System.Web.Http;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Web.Controllers
{
    [Authorize]
    [ShowInSwagger(tag:"Developers")]
    public class NotificationController : ApiController
    {

        /// <summary>
        /// PaQueryable lets the client shape the returned IQueryable with query options.
        /// </summary>
        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public IQueryable GetNotificationList() => CNotifications.GetNotificationList();


        [PaQueryable]
        public IQueryable GetNotificationForUsers() => CNotifications.GetNotificationForUsers();

        [PaQueryable]
        public IQueryable GetNotificationForAdmin() => CNotifications.GetNotificationForAdmin();

        [HttpGet]
        public object GetNotificationById([FromUri] int notificationId) => CNotifications.GetNotificationById(notificationId);


        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public object RemoveNotificationById([FromUri] int notificationId) => CNotifications.RemoveNotificationById(notificationId);


        [HttpPost]
        public object SaveNotification([FromBody] Notifications notification) => CNotifications.SaveNotification(notification);

    }
}
