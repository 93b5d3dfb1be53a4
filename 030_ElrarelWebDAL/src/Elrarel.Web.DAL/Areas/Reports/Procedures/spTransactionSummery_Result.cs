/*
 * Holds one summary row: an optional long amount paired with a transaction type title.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spTransactionSummery_Result
    {
        public Nullable<long> Amount { get; set; }
        public string TranactionTypeTitle { get; set; }
    }
}
