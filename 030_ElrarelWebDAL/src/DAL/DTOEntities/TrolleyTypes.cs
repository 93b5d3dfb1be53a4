/*
 * Lookup row with an int key, a title and a nullable deletion flag.
 */
#region

#endregion

namespace Elrarel.Web.DAL
{
    public class TrolleyTypes
    {
        #region camps

        public int TrolleyTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }

        #endregion
    }
}
