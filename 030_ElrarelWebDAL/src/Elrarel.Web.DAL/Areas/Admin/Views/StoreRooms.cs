/*
 * A store room record with contact details for its manager and agent and optional company and
 * terminal ids. It also holds creation and deletion stamps and a registration date split into
 * year, month and day.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class StoreRooms
    {
        public int StoreRoomId { get; set; }
        public Nullable<System.Guid> StoreToomGUID { get; set; }
        public string StoreRoomName { get; set; }
        public Nullable<int> TCompanyId { get; set; }
        public Nullable<int> TerminalId { get; set; }
        public string Phone { get; set; }
        public string ManagerName { get; set; }
        public string ManagerMobileNumber { get; set; }
        public string AgentName { get; set; }
        public string AgentMobileNumber { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string CodeMapper { get; set; }
        /// <summary>
        /// A virtual object reference held beside the plain TCompanyId value. They are separate
        /// properties, and nothing here keeps them in step; the same holds for Terminals and
        /// TerminalId.
        /// </summary>
        public virtual TCompanies TCompanies { get; set; }
        public virtual Terminals Terminals { get; set; }
    }
}
