/*
 * A status lookup entry with a title, a creation date, and nullable active and deletion flags.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class SoldierShipStatuses
    {
        public int SoldiershipStatusId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
