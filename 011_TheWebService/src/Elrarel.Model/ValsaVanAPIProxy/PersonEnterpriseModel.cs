/*
 * Holds an enterprise's registration details: name, national id, economic code, registration
 * number and date, manager, address and phones. It also holds an account username, password and
 * activity type id.
 */
using System.Web;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class PersonEnterpriseModel
    {
        public string Name { get; set; }
        public string NationalId { get; set; }
        public string EconamicCode { get; set; }
        public string RegNo { get; set; }
        public string persianRegDate { get; set; }
        public string ManagerName { get; set; }
        public string ManagerNCode { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public bool HasNotNationalID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CellPhone { get; set; }
        public int ActivityTypeId { get; set; }
    }
}
