/*
 * Combines a company with one of its store rooms and that room's terminal, city, province,
 * contacts, creation and deletion data. Its flags are separate nullable values with no rules
 * linking them.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwTCompanyStoreRooms
    {
        /// <summary>
        /// TCompanyId is non-nullable while StoreRoomId is nullable, so the type allows a company
        /// row without a store room.
        /// </summary>
        public int TCompanyId { get; set; }
        public Nullable<System.Guid> TCompanyGUID { get; set; }
        public string CompanyName { get; set; }
        public Nullable<int> StoreRoomId { get; set; }
        public Nullable<System.Guid> StoreToomGUID { get; set; }
        public string StoreRoomName { get; set; }
        public Nullable<int> TerminalId { get; set; }
        public string Phone { get; set; }
        public string ManagerName { get; set; }
        public string ManagerMobileNumber { get; set; }
        public string AgentName { get; set; }
        public string AgentMobileNumber { get; set; }
        /// <summary>
        /// IsDeleted and TCompanyIsDeleted are two separate flags. Either can be true, false or
        /// null regardless of the other, as can TCompanyIsActive.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> DeletedDate { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        /// <summary>
        /// The registration year, month and day are separate ints, not derived from CreatedDate
        /// here.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public string TerminalName { get; set; }
        public string CityName { get; set; }
        public string ProvinceName { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> TCompanyIsActive { get; set; }
        public Nullable<bool> TCompanyIsDeleted { get; set; }
    }
}
