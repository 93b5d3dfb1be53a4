namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>
    /// تایید کد پیامکی ثبت نام تهران من (api/v1/Account/confirm-sms-code)
    /// </summary>
    public class ConfirmRegistrationSMSModel
    {
        public string applicantId { get; set; }
        public string code { get; set; }
    }
}
