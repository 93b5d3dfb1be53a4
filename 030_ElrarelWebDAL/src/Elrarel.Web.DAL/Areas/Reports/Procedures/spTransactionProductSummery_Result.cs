/*
 * One product summary row: a long amount, product and product-type titles, the product id and a
 * count. The numeric fields are nullable.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spTransactionProductSummery_Result
    {
        public Nullable<long> Amount { get; set; }
        public string ProductTitle { get; set; }
        public string ProductTypeTitle { get; set; }
        public Nullable<int> ProductId { get; set; }
        public Nullable<int> Cnt { get; set; }
    }
}
