/*
 * Holds a national or foreign code, a mobile number and a verify code, none of them validated.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class VerifyModel
    {

        public string NationalCode { get; set; }

        public string ForeignCode { get; set; }

        public string MobileNumber { get; set; }

        public string VerifyCode { get; set; }

    }

}
