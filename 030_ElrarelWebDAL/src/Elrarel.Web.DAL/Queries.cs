/*
 * Holds one stored query definition: a description and three alternative text sources (QueryText,
 * ViewName and SpName), each nullable. The class does not choose among them.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Queries
    {
        public int QueryId { get; set; }
        public string Description { get; set; }
        public string QueryText { get; set; }
        public string ViewName { get; set; }
        public string SpName { get; set; }
        public DateTime? CreateDate { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
