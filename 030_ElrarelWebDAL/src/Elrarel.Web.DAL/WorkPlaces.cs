/*
 * Plain property bag for a work place: id, title, optional deletion flag, mapper string.
 */
using System;

namespace Elrarel.Web.DAL
{
    public partial class WorkPlaces
    {
        public int WorkPlaceId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
