/*
 * Holds one workflow action type as an integer id, a title, a nullable IsDeleted flag and
 * CodeMapper.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class WorkFlowActionTypes
    {
        public int WorkFlowActionTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
