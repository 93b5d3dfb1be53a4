/*
 * Holds shared user-facing message strings, all written in Persian, plus a small channel enum.
 * Other code reads them as static fields; LDAPProviders, for example, passes Const.MESSAGE_SUCCESS
 * into ServiceResult.GetSuccessful.
 */
namespace Elrarel.Web.Share
{
    public static class Const
    {
        /// <summary>
        /// These are public static fields, not const or readonly, so an assignment anywhere changes
        /// the text for every later reader in the process.
        /// </summary>
        public static string MESSAGE_UN_SUCCESS = "ادامه عملیات با مشکل مواجه شد";

        public static string MESSAGE_UN_VINSUCCESS = "لطفا اطلاعات خودرو را به صورت دستی وارد نمایید";

        public static string MESSAGE_UN_OWNERUNSUCCESS = "لطفا اطلاعات شخصی را به صورت دستی وارد نمایید";

        public static string MESSAGE_UN_SUCCESS_MOBILE = "شماره موبایل وارد شده صحیح نمیباشد";
        public static string MESSAGE_SUCCESS = "عملیات با موفقیت انجام شد";

        public static string MESSAGE_UN_SUCCESS_NATIONALCODE =
            "کد ملی وارد شده معتبر نمیباشد";

        public static string MESSAGE_UN_SUCCESS_AGENCY_NO =
            "درخواست اطلاعات موسسه شما تایید شده و قابل ویرایش نمیباشد";
        public static string MESSAGE_UN_Changed =
            "بنا به دلایل منطقی ، تغییری در رکورد اطلاعاتی مورد نظر اعمال نگردید";

        public static string MESSAGE_UN_Added =
            "متاسفانه عملیات درج انجام نشد";
        public static string MESSAGE_UN_Voucher =
            "خودروی انتخابی دارای باربرگ و قابل حذف نمیباشد";
        public static string MESSAGE_UN_Authorize =
            "اعتبار سنجی انجام نشد";
        public static string MESSAGE_SYSTEM = "پيام سيستم";

        /// <summary>
        /// CHANNEL_TYPE starts at 1, so default(CHANNEL_TYPE), whose value is 0, matches no named
        /// member.
        /// </summary>
        public enum CHANNEL_TYPE
        {
            COMPANY = 1,
            APP = 2
        }


    }
}
