/*
 * Login input with a required user name and password and an unvalidated captcha string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Web.Controllers.Model
{
    public class LoginWithCaptchaModel
    {
        [Required(ErrorMessage = " نام کاربری را وارد سازید")]
        public string UserName { get; set; }

        [Required(ErrorMessage = "کلمه عبور خود را وارد سازید")]
        public string Password { get; set; }

        public String Captcha { get; set; }

     
    }
}
