/*
 * Lookup row with a Title and separate nullable IsActive and IsDeleted flags, each true, false or
 * null.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class CarryTypes
    {
        public int CarryTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
