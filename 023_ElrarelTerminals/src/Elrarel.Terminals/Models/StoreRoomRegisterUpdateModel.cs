/*
 * Carries the body for StoreRoomRegisterUpdate: the store room's id, name and terminal, its
 * optional contacts, and RequestedBy, which the controller fills.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class StoreRoomRegisterUpdateModel
    {

        [Required]
        public int StoreRoomId { get; set; }
        [Required]
        public string StoreRoomName { get; set; }
        /// <summary>
        /// TerminalId is a plain int here, unlike in StoreRoomModel, so an omitted value binds as 0
        /// rather than null.
        /// </summary>
        [Required]
        public int TerminalId { get; set; }
        /// <summary>
        /// Unlike StoreRoomModel, this model does not require the phone or the manager fields.
        /// </summary>
        public string Phone { get; set; }
        public string ManagerName { get; set; }
        public string ManagerMobileNumber { get; set; }
        public string AgentName { get; set; }
        public string AgentMobileNumber { get; set; }
        [SwaggerExclude]
        [Required]
        public string RequestedBy { get; set; }
    }
}
