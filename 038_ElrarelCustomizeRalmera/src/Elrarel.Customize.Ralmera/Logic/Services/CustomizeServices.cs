using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Elrarel.Customize.Ralmera.Logic.Services
{
    /// <summary>
    /// سرویس های اختصاصی رالمرا برای پروانه های راننده
    /// </summary>
    public static class CustomizeServices
    {
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static LicensingCertService NewProxy()
        {
            return new LicensingCertService();
        }

        /// <summary>
        /// بررسی گروه کاربری برای دسترسی: گروه باید تعریف شده و حذف نشده باشد؛ خود گروه بازگردانده می شود
        /// </summary>
        public static async Task<ServiceResult> UserValidateReturnClassAsync(int securityGroupId)
        {
            var db = DbInstance;
            var securityGroup = await db.SecurityGroups.AsNoTracking()
                .FirstOrDefaultAsync(p => p.SecurityGroupId == securityGroupId && p.IsDeleted != true);
            if (securityGroup == null)
            {
                return ServiceResult.GetUnSuccessful("شما اجازه دسترسی به این بخش را ندارید", null, "پيام سيستم");
            }
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, securityGroup, "پيام سيستم");
        }
    }
}
