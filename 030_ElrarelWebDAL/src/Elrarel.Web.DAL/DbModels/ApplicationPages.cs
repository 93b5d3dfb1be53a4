/*
 * Describes one application page as a flat row of settable properties, with no behavior or
 * validation.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class ApplicationPages
    {
        public int ApplicationPageId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// ParentId is a bare nullable int, not a navigation property, so nothing here checks that
        /// it names an existing page or that parent links avoid cycles.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string Version { get; set; }
        public Nullable<int> UserTypeId { get; set; }
        public Nullable<bool> IsMenuItem { get; set; }
        public string DevDesc { get; set; }
        public string SpaUrl { get; set; }
        public string SpaIcon { get; set; }
        public string IconClassType { get; set; }
        public string MenuClassType { get; set; }
        public string SpaMenuClass { get; set; }
        public Nullable<int> OrderNo { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
