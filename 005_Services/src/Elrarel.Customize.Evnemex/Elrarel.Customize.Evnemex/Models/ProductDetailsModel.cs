using System;

namespace Elrarel.Customize.Evnemex.Models
{
    /// <summary>
    /// A tariff row (DAL vwProductDetails) as the invoice builder reads it: the product, its amount
    /// and whether value added tax is charged on it.
    /// </summary>
    public class ProductDetailsModel
    {
        public int ProductId { get; set; }
        public Nullable<int> ProductTypeId { get; set; }
        public string ProductTitle { get; set; }
        public Nullable<int> Amount { get; set; }
        public Nullable<bool> HasAddedValue { get; set; }
        public Nullable<double> AddedValue { get; set; }
        public Nullable<int> CompanyActivityTypeId { get; set; }
    }
}
