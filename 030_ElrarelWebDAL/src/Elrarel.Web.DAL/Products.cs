/*
 * Holds one product with its price, validity window, and a set of nullable int criteria ids, plus
 * age bounds, an added-value flag and rate, and text fields. It has no logic. Each criterion is
 * just a value, and null is distinct from 0 in every one.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Products
    {
        public int ProductId { get; set; }
        public int? ProductTypeId { get; set; }
        public string Title { get; set; }
        public int? Amount { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are both nullable, and nothing here checks that ValidFrom precedes
        /// ValidTo.
        /// </summary>
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public bool? IsActive { get; set; }
        public int? CarCategoryId { get; set; }
        public int? CompanyGradeId { get; set; }
        public int? DriverFleetTypeId { get; set; }
        public int? IsNewStateId { get; set; }
        /// <summary>
        /// MinAge and MaxAge are independent nullable ints, and the class enforces no ordering
        /// between them.
        /// </summary>
        public int? MinAge { get; set; }
        public int? MaxAge { get; set; }
        public int? PeriodId { get; set; }
        public int? BaseAmount { get; set; }
        public int? CarUsageId { get; set; }
        public int? DevCode { get; set; }
        /// <summary>
        /// DevDesc is an int? here, while Motorcycles and OverLoads declare it as a string.
        /// </summary>
        public int? DevDesc { get; set; }
        public bool? IsDeleted { get; set; }
        public string JsonFieleds { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// HasAddedValue and AddedValue are separate. AddedValue can hold a number while the flag
        /// is false or null.
        /// </summary>
        public bool? HasAddedValue { get; set; }
        public double? AddedValue { get; set; }
        public int? CompanyActivityTypeId { get; set; }
        public string AccCode { get; set; }
        public string CodeMapper { get; set; }
    }
}
