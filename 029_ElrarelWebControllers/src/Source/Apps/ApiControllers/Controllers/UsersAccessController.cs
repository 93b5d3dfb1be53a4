/*
 * Web API actions for the signed-in user: switching the active security group, reporting that
 * group, choosing a dashboard path from it, and passing license-status and subsystem lookups to
 * CControllers.CUserAccessControl. The group-based actions all read CurrentUser.CurrentUserInfo.
 * SetRole changes that object's SecurityGroupId and hands it to CControllers.CLogin.createTicket.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using PA.Framework;
using Elrarel.Utcms;
using System.Data.SqlClient;
using Elrarel.Models.Security;
using Elrarel.Monitoring;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Models;
using Elrarel.Web.Share.Security;
using System.ComponentModel.DataAnnotations;
using System.Web.SessionState;
using Elrarel.Web.Share.Attributes;
using System.Threading.Tasks;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class UsersAccessController : ApiController
    {
        /// <summary>
        /// Each read of this property builds a new ElrarelEntities, so no context is shared between
        /// reads.
        /// </summary>
        private static ElrarelEntities DbInstance { get => new ElrarelEntities(); }

        [HttpGet]
        [Authorize(Roles = "1,6,7")]
        public string SetRole(int roleID)
        {
            var oldSession = new UserInfo();
            oldSession = CurrentUser.CurrentUserInfo;

            // Any roleID other than 6 or 7, including 1, leaves the group unchanged and returns
            // "FullAdmin"; for example roleID 1 gives "FullAdmin" with no new ticket.
            var retMessage = "FullAdmin";
            switch (roleID)
            {
                case 6:
                    oldSession.SecurityGroupId = 6;
                    retMessage = "Holder";
                    // The ticket is created only after the group is set, so it carries the new
                    // group id.
                    CControllers.CLogin.createTicket(oldSession);
                    break;
                case 7:
                    oldSession.SecurityGroupId = 7;
                    retMessage = "Navy";
                    CControllers.CLogin.createTicket(oldSession);
                    break;
            }

            return retMessage;
        }

        [HttpGet]
        public string NewSetRole()
        {
            var oldSession = new UserInfo();
            oldSession = CurrentUser.CurrentUserInfo;

            // This only reads the group and returns it as text, for example 7 becomes "7".
            return oldSession.SecurityGroupId.ToString();
        }


        [HttpGet]
        public string NavigateDashboard()
        {
            try
            {
                // Groups not listed in any case fall through to the login page.
                switch (CurrentUser.CurrentUserInfo.SecurityGroupId)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 10:
                    case 11:
                    case 14:
                        return "/Default.aspx";
                    case (int)Roles.Holders:
                        return "/Elrarel/Dashboards/HolderDashboard.aspx";
                    case (int)Roles.Navy:
                        return "/Elrarel/Dashboards/NavyDashboard.aspx";
                    case 9:
                    case 15:
                        return "/Elrarel/Dashboards/GeneralDashboard.aspx";
                    case 12:
                        return "/Elrarel/Dashboards/OfficeDashboard.aspx";
                    default:
                        return "/login.aspx";
                }
            }
            catch (Exception)
            {
                // If reading the current user's info throws, the caller gets the login path
                // instead of an error.
                return "/login.aspx";
            }
        }

        [HttpGet]
        public int GetCurrentUserRoleID()
        {
            return CurrentUser.CurrentUserInfo.SecurityGroupId;
        }

        [HttpGet]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        public async Task<object> AccessLicenseStatuses([FromUri] int subSystemId) => await CControllers.CUserAccessControl.AccessLicenseStatusesAsync(subSystemId);

        /// <summary>
        /// Unlike the action above, this one and SubSystems need only the class-level
        /// authentication, not the listed groups.
        /// </summary>
        [HttpGet]
        public async Task<object> AccessLicenseStatuseIds([FromUri] int subSystemId) => await CControllers.CUserAccessControl.AccessLicenseStatuseIdsAsync(subSystemId, true);

        [HttpGet]
        public async Task<object> SubSystems([FromUri] bool withAll) => await CControllers.CUserAccessControl.SubSystemsAsync(withAll);

    }
}
