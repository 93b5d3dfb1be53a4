/*
 * Association row holding a CarryInformationId and a CarryId as plain nullable ints, with no
 * navigation properties to either side.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class CarryInTypes
    {
        public int CarryInTypeId { get; set; }
        public Nullable<int> CarryInformationId { get; set; }
        public Nullable<int> CarryId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
