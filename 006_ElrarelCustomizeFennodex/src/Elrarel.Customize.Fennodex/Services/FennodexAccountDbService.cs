/*
 * Looks up applicant data by exact username or by numeric national code and wraps it in a
 * ServiceResult. Each method gets a fresh context from DbInstance, so calls share no state.
 */
namespace Elrarel.Customize.Fennodex.Services
{
    using System;

    using Elrarel.Share;
    using Elrarel.Web.Share;
    using System.Threading.Tasks;
    using System.Linq;

    public static class FennodexAccountDbService
    {
        /// <summary>
        /// Each read builds a new context, so every method keeps the one it got for its whole
        /// query.
        /// </summary>
        private static ValsaVanEntities DbInstance
        {
            get
            {
                var db = new ValsaVanEntities();
                return db;
            }
        }


        public static async Task<ServiceResult> PersonIndivisualInfoAsync(string userName)
        {

            var db = DbInstance;

            // Duplicate usernames yield whichever row comes first. No match gives null, handled
            // next.
            var selectedApplicant = db.Applicants.FirstOrDefault(p => p.Username == userName);
            if (selectedApplicant == null) return ServiceResult.GetUnSuccessful("نام کاربری در تهران من یافت نشد");
            // The payload is the navigation property and may itself be null.
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selectedApplicant.PersonIndividual);


        }

        public static async Task<ServiceResult> PersonEnterpriseInfoAsync(string userName)
        {

            var db = DbInstance;

            var selectedApplicant = db.Applicants.FirstOrDefault(p => p.Username == userName);
            if (selectedApplicant == null) return ServiceResult.GetUnSuccessful("نام کاربری در تهران من یافت نشد");
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selectedApplicant.PersonEnterprise);


        }

        public static async Task<ServiceResult> CellPhoneByNationalCodeAsync(string nationalCode)
        {

            var db = DbInstance;
            // Throws on non-numeric or out-of-range text, and null becomes 0. Leading zeros
            // vanish, so "0012" matches 12.
            long longNationalCode = System.Convert.ToInt64(nationalCode);
            // Only entries with NotifyType 1 are searched, and the matched entry's Value is the
            // payload.
            var result = db.ApplicantNotifies.FirstOrDefault(p => p.NationalCode == longNationalCode && p.NotifyType == 1);
            if (result != null)
                return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.Value);
            else
                return ServiceResult.GetUnSuccessful("کاربری با این شماره موبایل در تهران من ثبت نشده است");


        }
    }
}
