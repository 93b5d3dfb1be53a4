/*
 * Plain lookup row: int key, title and a nullable deletion flag.
 */
#region

#endregion

namespace Elrarel.Web.DAL
{
    public class TransactionStatuses
    {
        public int TransactionStatusId { get; set; }
        public string Title { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
