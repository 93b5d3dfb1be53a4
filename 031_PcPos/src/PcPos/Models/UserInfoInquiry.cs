/*
 * Holds a user's id, user name, mobile number, full name, optional balance and fleet ownership
 * type id.
 */
namespace Elrarel.Web.PcPos.Models
{
    public class UserInfoInquiryModel
    {
        public int UserId { get; set; }
        public string Username { get; set; }
        public string MobileNumber { get; set; }
        public string FullName { get; set; }
        public long? Balance { get; set; }
        public int FleetOwnershipTypeId { get; set; }
    }
}
