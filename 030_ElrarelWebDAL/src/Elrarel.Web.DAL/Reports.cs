/*
 * Holds one report definition. It has type and subsystem ids, and a source given as QueryId,
 * ViewName or SpName, each nullable. The creator is stored both as a name and as an id.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Reports
    {
        public int ReportId { get; set; }
        public int? ReportTypeId { get; set; }
        public int? SubSystemId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// QueryId has the same int type as Queries.QueryId but is nullable, and links to it by
        /// value only.
        /// </summary>
        public int? QueryId { get; set; }
        public string ViewName { get; set; }
        public string SpName { get; set; }
        public bool? IsDeleted { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateByUserName { get; set; }
        public int? CreateByUserId { get; set; }
        public string CodeMapper { get; set; }
    }
}
