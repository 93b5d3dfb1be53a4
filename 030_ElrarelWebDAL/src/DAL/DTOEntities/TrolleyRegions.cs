/*
 * Region lookup row with title, nullable ListOrder and deletion flag; sorting by ListOrder must
 * place null entries.
 */
#region

#endregion

namespace Elrarel.Web.DAL
{
    public class TrolleyRegions
    {
        #region camps

        public int TrolleyRegionId { get; set; }
        public string Title { get; set; }
        public int? ListOrder { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        #endregion
    }
}
