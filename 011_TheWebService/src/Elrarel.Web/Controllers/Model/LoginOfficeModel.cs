/*
 * Holds office login input. Only user name and password are required; the captcha code and
 * referred user name may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Web.Controllers.Model
{
    public class LoginOfficeModel
    {
        [Required(ErrorMessage = " نام کاربری را وارد سازید")]
        public string UserName { get; set; }

        [Required(ErrorMessage = "کلمه عبور خود را وارد سازید")]
        public string Password { get; set; }

        public String CaptchaCode { get; set; }

        public string ReferredUsername { get; set; }
    }
}
