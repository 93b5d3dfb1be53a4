/*
 * Lookup row naming a transaction type by int key and title.
 */
#region

#endregion

namespace Elrarel.Web.DAL
{
    public class TransactionTypes
    {
        public int TransactionTypeId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
