using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.Models;
using Elrarel.Web.DAL;
using System.Threading.Tasks;

namespace Elrarel.Utcms.Services
{
    public partial class LmsManager
    {
        /// <summary>
        /// ثبت پروانه اشتغال راننده از درخواست UTCMS که DriverRequestDetailsAsync در DriverRequestLicense ذخیره کرده است
        /// (همیشه با کد پیگیری درخواست)
        /// </summary>
        public static async Task<ServiceResult> ImportDriverRequestLicenseFromDBAsync(LicenseInquiryImportAndResultModel param, bool isJustTrackingCode = true)
        {
            return await SubmitRequestAsync(param);
        }

        /// <summary>
        /// بروزرسانی پروانه اشتغال موجود با درخواست ثبت شده آن در UTCMS
        /// </summary>
        public static async Task<ServiceResult> UpdateDriverRequestLicenseByDriverIdAsync(int driverLicensingId)
        {
            return await SendRequestToUTCMS(driverLicensingId);
        }

        /// <summary>
        /// پروانه فعال قبلی که در UTCMS منقضی (7) یا باطل (8) شده، وضعیت متناظر سامانه را می گیرد
        /// </summary>
        private static void HideLicense(DriverLicensing lic, int utcmsLicenseStatus)
        {
            lic.LicenseStatusId = utcmsLicenseStatus.UtcmsToElrarelLicenseStatusMap();
        }
    }
}
