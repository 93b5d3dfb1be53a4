/*
 * Carries a user's profile as returned by the lookup by mobile number. Every field is kept as a
 * plain string, birthDate included, except the numeric type.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    /// <summary>
    /// اطلاعات کاربر تهران من (api/v1/User/MobileNumber)؛ type: 1 حقیقی، 2 حقوقی
    /// </summary>
    public class ApiPersonViewModel
    {
        public int type { get; set; }
        public string username { get; set; }
        public string nationalCode { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string shCode { get; set; }
        public string fatherName { get; set; }
        public string regNo { get; set; }
        public string birthDate { get; set; }
    }
}
