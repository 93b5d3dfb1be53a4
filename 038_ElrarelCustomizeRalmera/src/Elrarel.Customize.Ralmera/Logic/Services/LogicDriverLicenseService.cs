using Elrarel.Customize.Ralmera.Logic.StakeHolder.Driver;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.ValsaVanAPIProxy.Services;
using System.Threading.Tasks;

namespace Elrarel.Customize.Ralmera.Logic.Services
{
    /// <summary>
    /// بررسی راننده پیش از صدور پروانه: کد ملی و تاریخ تولد در ثبت احوال استعلام می شود
    /// </summary>
    public class LogicDriverLicenseService
    {
        public async Task<ServiceResult> CheckDriver(CheckDriverRequest request)
        {
            if (request.BirthDate.IsNullOrEmptyOrWhiteSpace() || request.NationalCode.IsNullOrEmptyOrWhiteSpace())
            {
                return ServiceResult.GetUnSuccessful("کدملی و تاریخ تولد را بدرستی وارد کنید ");
            }

            return await SabtAhvalService.SabtEstelamAsync(request.BirthDate.ToEnglishNumbers().Replace("/", ""), request.NationalCode.ToEnglishNumbers());
        }
    }
}
