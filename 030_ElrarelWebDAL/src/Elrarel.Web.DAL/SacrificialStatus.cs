/*
 * Holds one sacrificial status entry with a nullable Sequence, a creation date, and independent
 * IsActive and IsDeleted flags.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class SacrificialStatuses
    {
        public int SacrificialStatusId { get; set; }
        public string Title { get; set; }
        public int? Sequence { get; set; }
        public DateTime? CreationDate { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
