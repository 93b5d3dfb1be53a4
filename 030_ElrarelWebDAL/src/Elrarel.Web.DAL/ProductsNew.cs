/*
 * Holds a reduced product row. It has the same first fifteen properties as Products, with
 * identical names and types, through BaseAmount, followed by IsDeleted and CodeMapper. It lacks
 * DevCode, the JSON text, the added-value fields and AccCode, so copying from Products drops them.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class ProductsNew
    {
        public int ProductId { get; set; }
        public int? ProductTypeId { get; set; }
        public string Title { get; set; }
        public int? Amount { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public bool? IsActive { get; set; }
        public int? CarCategoryId { get; set; }
        public int? CompanyGradeId { get; set; }
        public int? DriverFleetTypeId { get; set; }
        public int? IsNewStateId { get; set; }
        public int? MinAge { get; set; }
        public int? MaxAge { get; set; }
        public int? PeriodId { get; set; }
        public int? BaseAmount { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
