/*
 * Holds five string fields for registering an individual, all Required. Under DataAnnotations
 * validation, a null, empty or whitespace value fails each of them.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class PersonIndividualPostModel
    {
        [Required]
        public string NationalCode { get; set; }
        [Required]
        public string PersianBirthDate { get; set; }
        [Required]
        public string UserName { get; set; }
        [Required]
        public string Password { get; set; }
        [Required]
        public string MobileNumber { get; set; }
    }
}
