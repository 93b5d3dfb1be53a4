/*
 * A subsystem entry with an ordering number, an active flag and four nullable flags named for
 * where it is shown, plus a deletion flag.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class SubSystems
    {
        public int SubSystemId { get; set; }
        public string Title { get; set; }
        public Nullable<int> ItemOrder { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> DeveloperShow { get; set; }
        public Nullable<bool> TicketShow { get; set; }
        public Nullable<bool> AccessListShow { get; set; }
        public Nullable<bool> GeneralShow { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
