/*
 * Describes a store room with its terminal, phone, manager and agent contacts. The controller
 * shown does not use it directly.
 */
using Elrarel.Web.Share.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.Terminals.Models
{
    public class StoreRoomModel
    {
        [Required]
        public int StoreRoomId { get; set; }
        [Required]
        public string StoreRoomName { get; set; }
        /// <summary>
        /// TerminalId is a nullable int marked Required, so a null TerminalId fails validation.
        /// StoreRoomRegisterUpdateModel uses a plain int here instead.
        /// </summary>
        [Required]
        public int? TerminalId { get; set; }
        [Required]
        public string Phone { get; set; }
        [Required]
        public string ManagerName { get; set; }
        [Required]
        public string ManagerMobileNumber { get; set; }
        /// <summary>
        /// The agent name and mobile number are optional, while the manager's contact fields are
        /// Required.
        /// </summary>
        public string AgentName { get; set; }
        public string AgentMobileNumber { get; set; }
    }
}
