/*
 * Carries the body for CompanyRegisterUpdate: the company's id and name, plus optional national
 * id, manager and contact fields.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class TCompanyRegisterUpdateModel
    {

        /// <summary>
        /// The service receives CompanyId as sent, and decides from it whether to register a new
        /// company or update an existing one.
        /// </summary>
        [Required]
        public int CompanyId { get; set; }
        [Required]
        public string CompanyName { get; set; }
        public string NationalId { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNationalCode { get; set; }
        public string MobileNumber { get; set; }
        public string Phone { get; set; }
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }

    }
}
