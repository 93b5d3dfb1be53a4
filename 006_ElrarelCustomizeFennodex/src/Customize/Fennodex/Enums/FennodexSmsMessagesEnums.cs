/*
 * Defines a catalogue of user-facing messages as enum members: each Display attribute holds the
 * Persian text in Name and a category, Alert or Error, in GroupName. Regions group the members by
 * numeric range: general alerts, then alias members that reuse earlier values under other names,
 * then ValsaVan user-lookup messages and payment errors. The int value is the identity a base
 * member shares with its aliases, so a lookup from value to text reaches the same message through
 * any of its names.
 */
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>
    /// The underlying type is the default int, which holds the largest value here, 1000001407,
    /// below the int limit of 2147483647; a code with one more digit would overflow it.
    /// </summary>
    public enum FennodexSmsMessagesEnums
    {
        #region Alert

        /// <summary>
        /// Base members have distinct values, and codes come in runs sharing a prefix, such as
        /// 100000201 to 100000206 for the vehicle licensing entries and 100000301 to 100000305 for
        /// the driver ones, so a new message in a run takes the next free suffix.
        /// </summary>
        [Display(Name = "لازم است برای صدور و دریافت پروانه خود به منظور استفاده از تسهیلات تردد در شهر تهران ، با همراه داشتن اصل مدارک، به یکی از دفاتر خدمات الکترونیک شهر در مناطق 6 و 7 و 11 و 12 شهرداری تهران مراجعه نمایید.", GroupName = "Alert")]
        BaseDafataer = 1000001,
        [Display(Name = "درخواست صدور پروانه شما رد شد.", GroupName = "Alert")]
        BaseRejectLicRequest = 1000002,
        [Display(Name = "درخواست صدور پروانه ماقبل سال 1402 شما به علت نقص مدارک رد شد.", GroupName = "Alert")]
        BaseRejectLicRequestForAttachedDoc = 1000003,
        [Display(Name = "پروانه فعالیت خودروی زیر در شهر تهران منقضی شد.", GroupName = "Alert")]
        VehicleLicensingGuestExpired = 100000201,
        [Display(Name = "هشدار : حداکثر تا 48 ساعت آینده جهت صدور پروانه فعالیت خودروی زیر، کیف پول تهران من را حداقل تا مبلغ چهل و پنج هزار تومان شارژ نمایید.", GroupName = "Alert")]
        VehicleLicensingPaymentPendingAlert = 100000202,
        [Display(Name = "هشدار، پروانه فعالیت پلاک زیر منقضی شده است. حداکثر تا 48 ساعت آینده", GroupName = "Alert")]
        VehicleLicensingExpiredAlert = 100000203,
        [Display(Name = "یادآوری، پروانه فعالیت پلاک زیر به زودی منقضی میشود.", GroupName = "Alert")]
        VehicleLicensingPendingExpiredAlert = 100000204,
        [Display(Name = "توجه، پروانه فعالیت پلاک زیر منقضی شده است. با توجه به تمدید مهلت ۴۸ ساعته تا پایان شهریور ماه،", GroupName = "Alert")]
        VehicleLicensingExpiredAlertExtended = 100000205,
        [Display(Name = "(توجه، پروانه فعالیت پلاک زیر منقضی شده است. با توجه به تمدید مهلت تا پایان (مهر ماه،", GroupName = "Alert")]
        VehicleLicensingExpiredAlertExtended2 = 100000206,
        [Display(Name = "پروانه اشتغال کد ملی زیر در شهر تهران منقضی شد.", GroupName = "Alert")]
        DriverLicensingGuestExpired = 100000301,
        [Display(Name = "هشدار : حداکثر تا 48 ساعت آینده جهت صدور پروانه اشتغال کد ملی زیر، کیف پول تهران من را حداقل تا مبلغ چهل و پنج هزار تومان شارژ نمایید.", GroupName = "Alert")]
        DriverLicensingPaymentPendingAlert = 100000302,
        [Display(Name = "هشدار، پروانه اشتغال کد ملی زیر منقضی شده است. حداکثر تا 48 ساعت آینده", GroupName = "Alert")]
        DriverLicensingExpiredAlert = 100000303,
        [Display(Name = "یادآوری، پروانه اشتغال کد ملی زیر به زودی منقضی میشود.", GroupName = "Alert")]
        DriverLicensingPendingExpiredAlert = 100000304,
        [Display(Name = "توجه، پروانه اشتغال کد ملی زیر منقضی شده است. با توجه به تمدید مهلت ۴۸ ساعته تا پایان شهریور ماه،", GroupName = "Alert")]
        DriverLicensingExpiredAlertExtended = 100000305,
        [Display(Name = "هشدار : با توجه به مصوبه شورای حمل و نقل ترافیک شهر تهران ، به مناسبت آغاز سال تحصیلی جدید، تردد ناوگان باری حمل ( مواد غذایی و دارویی ، اثاثیه منزل و بتن ) در دوهفته ایتدای مهرماه از ساعت 6:30 تا 10 صبح به غیر از روزهای تعطیل ممنوع است. لذا امکان اخذ باربرگ از ساعت 12 شب تا 10 صبح از این سامانه وجود ندارد. ", GroupName = "Alert")]
        VoucherBanMehrAlert = 100000501,
        /// <summary>
        /// Codes jump from the 1000005xx run to 1000008xx, so values in between are free and would
        /// not clash with an existing member.
        /// </summary>
        [Display(Name = "کدملی/شناسه ملی مرتبط با این شماره موبایل در سامانه تهران من مغایرت دارد.", GroupName = "Alert")]
        LdapNationalCodeIdMobileNumberMismatch = 100000801,

        #endregion
        #region Aliases (names the background services use for the same messages)

        [Display(Name = "لازم است برای صدور و دریافت پروانه خود به منظور استفاده از تسهیلات تردد در شهر تهران ، با همراه داشتن اصل مدارک، به یکی از دفاتر خدمات الکترونیک شهر در مناطق 6 و 7 و 11 و 12 شهرداری تهران مراجعه نمایید.", GroupName = "Alert")]
        SnRejectedUserRequestNotFound = BaseDafataer,
        [Display(Name = "لازم است برای صدور و دریافت پروانه خود به منظور استفاده از تسهیلات تردد در شهر تهران ، با همراه داشتن اصل مدارک، به یکی از دفاتر خدمات الکترونیک شهر در مناطق 6 و 7 و 11 و 12 شهرداری تهران مراجعه نمایید.", GroupName = "Alert")]
        RejectAgreementDes = BaseDafataer,
        [Display(Name = "درخواست صدور پروانه شما رد شد.", GroupName = "Alert")]
        SnRegarding = BaseRejectLicRequest,
        [Display(Name = "درخواست صدور پروانه ماقبل سال 1402 شما به علت نقص مدارک رد شد.", GroupName = "Alert")]
        RejectedRequestLicense = BaseRejectLicRequestForAttachedDoc,
        [Display(Name = "پروانه فعالیت خودروی زیر در شهر تهران منقضی شد.", GroupName = "Alert")]
        SnRejectGuest = VehicleLicensingGuestExpired,
        [Display(Name = "هشدار : حداکثر تا 48 ساعت آینده جهت صدور پروانه فعالیت خودروی زیر، کیف پول تهران من را حداقل تا مبلغ چهل و پنج هزار تومان شارژ نمایید.", GroupName = "Alert")]
        SnPaymentPendingVehicleLicense = VehicleLicensingPaymentPendingAlert,
        [Display(Name = "هشدار، پروانه فعالیت پلاک زیر منقضی شده است. حداکثر تا 48 ساعت آینده", GroupName = "Alert")]
        SnVehicleLicenseExpire30 = VehicleLicensingExpiredAlert,
        [Display(Name = "یادآوری، پروانه فعالیت پلاک زیر به زودی منقضی میشود.", GroupName = "Alert")]
        SnVehicleLicenseExpire30After = VehicleLicensingPendingExpiredAlert,
        [Display(Name = "توجه، پروانه فعالیت پلاک زیر منقضی شده است. با توجه به تمدید مهلت ۴۸ ساعته تا پایان شهریور ماه،", GroupName = "Alert")]
        SnVehicleExtendedLicenseExpire30 = VehicleLicensingExpiredAlertExtended,
        [Display(Name = "(توجه، پروانه فعالیت پلاک زیر منقضی شده است. با توجه به تمدید مهلت تا پایان (مهر ماه،", GroupName = "Alert")]
        SnVehicleLicenseExpire2 = VehicleLicensingExpiredAlertExtended2,
        [Display(Name = "هشدار : حداکثر تا 48 ساعت آینده جهت صدور پروانه اشتغال کد ملی زیر، کیف پول تهران من را حداقل تا مبلغ چهل و پنج هزار تومان شارژ نمایید.", GroupName = "Alert")]
        DriverLicensingService_SmsPaymentPending = DriverLicensingPaymentPendingAlert,
        [Display(Name = "هشدار، پروانه اشتغال کد ملی زیر منقضی شده است. حداکثر تا 48 ساعت آینده", GroupName = "Alert")]
        DriverLicensing_RejectedByFinalSystem = DriverLicensingExpiredAlert,
        [Display(Name = "یادآوری، پروانه اشتغال کد ملی زیر به زودی منقضی میشود.", GroupName = "Alert")]
        DriverLicenseHasExpiry = DriverLicensingPendingExpiredAlert,
        [Display(Name = "هشدار : با توجه به مصوبه شورای حمل و نقل ترافیک شهر تهران ، به مناسبت آغاز سال تحصیلی جدید، تردد ناوگان باری حمل ( مواد غذایی و دارویی ، اثاثیه منزل و بتن ) در دوهفته ایتدای مهرماه از ساعت 6:30 تا 10 صبح به غیر از روزهای تعطیل ممنوع است. لذا امکان اخذ باربرگ از ساعت 12 شب تا 10 صبح از این سامانه وجود ندارد. ", GroupName = "Alert")]
        VouchersSms = VoucherBanMehrAlert,
        [Display(Name = "کدملی/شناسه ملی مرتبط با این شماره موبایل در سامانه تهران من مغایرت دارد.", GroupName = "Alert")]
        SnRejectedUserRequestCodeNotFount = LdapNationalCodeIdMobileNumberMismatch,

        #endregion
        #region ValsaVan

        /// <summary>
        /// Service failures here are in the Error group, while lookups that ran but found no user
        /// or several users are Alert. The two Error entries, 1000001301 and 1000001305, carry
        /// identical text, so only the code tells a mobile lookup from a username lookup.
        /// </summary>
        [Display(Name = "خطای ارتباط با سرویس تهران من ، ساعاتی بعد مجدد اقدام نمایید.", GroupName = "Error")]
        ValsaVanErrorInquiryUserByMobile = 1000001301,
        [Display(Name = "برای این شماره موبایل چند کاربر در سامانه تهران من تعریف شده است.", GroupName = "Alert")]
        ValsaVanAlertMultiUserByMobile = 1000001302,
        [Display(Name = "برای این شماره موبایل کاربری در سامانه تهران من یافت نشد.", GroupName = "Alert")]
        ValsaVanAlertNoUserByMobile = 1000001303,
        [Display(Name = "نام کاربری در تهران من یافت نشد.", GroupName = "Alert")]
        ValsaVanAlertNoUserByUserName = 1000001304,
        [Display(Name = "خطای ارتباط با سرویس تهران من ، ساعاتی بعد مجدد اقدام نمایید.", GroupName = "Error")]
        ValsaVanErrorInquiryUserByUserName = 1000001305,

        #endregion

        #region Payment

        /// <summary>
        /// Payment codes 1000001401 to 1000001407 are all in the Error group, each marking an
        /// unhandled failure in one payment step.
        /// </summary>
        [Display(Name = "خطای پیش بینی نشده در ثبت صورتحساب", GroupName = "Error")]
        FennodexPaymentDeptErrorUnhandled = 1000001401,
        [Display(Name = "خطای پیش بینی نشده در ثبت درخواست صورتحساب", GroupName = "Error")]
        FennodexPaymentInitErrorUnhandled = 1000001402,
        [Display(Name = "خطای پیش بینی نشده در تایید درخواست صورتحساب", GroupName = "Error")]
        FennodexPaymentVerifyErrorUnhandled = 1000001403,
        [Display(Name = "خطای پیش بینی نشده در برگشت درخواست صورتحساب", GroupName = "Error")]
        FennodexPaymentReverseErrorUnhandled = 1000001404,
        [Display(Name = "خطای پیش بینی نشده در برگشت صورتحساب پرداخت شده", GroupName = "Error")]
        FennodexPaymentRefundErrorUnhandled = 1000001405,
        [Display(Name = "عملیات با خطا مواجه شد لطفا پس از بررسی صحت اطلاعات مجددا اقدام کنید", GroupName = "Error")]
        FennodexPaymentDecreaseWalletErrorUnhandled = 1000001406,
        [Display(Name = "خطای پیش بینی نشده در نمایش موجودی کیف پول", GroupName = "Error")]
        FennodexPaymentWalletErrorUnhandled = 1000001407,

        #endregion
    }
}
