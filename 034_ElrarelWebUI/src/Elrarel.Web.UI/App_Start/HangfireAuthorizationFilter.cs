/*
 * Lets the Hangfire dashboard open only for authenticated users whose security group id equals 1.
 */
using Elrarel.Web.Share.Security;
using Hangfire.Annotations;
using Hangfire.Dashboard;

namespace Elrarel.Web.UI.App_Start
{
    public class HangfireAuthorizationFilter : IDashboardAuthorizationFilter
    {
        public bool Authorize([NotNull] DashboardContext context)
        {
            // The && means CurrentUserInfo is read only once IsAuthenticated is true.
            return CurrentUser.IsAuthenticated && CurrentUser.CurrentUserInfo.SecurityGroupId == 1;
        }
    }
}
