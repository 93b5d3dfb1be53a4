/*
 * Lookup entry with an int id, a title and a nullable IsDeleted flag, with no logic.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsServiceTypes
    {
        public int UTCMSServiceTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
