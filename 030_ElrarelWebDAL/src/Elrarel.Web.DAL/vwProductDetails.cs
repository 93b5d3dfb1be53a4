/*
 * Describes a product together with its product type and period. It holds price amounts, a
 * validity range, age limits, fixed period lengths, JSON text fields and added-value settings as
 * independent settable properties.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwProductDetails
    {
        public int ProductId { get; set; }
        public Nullable<int> ProductTypeId { get; set; }
        public string ProductTitle { get; set; }
        public Nullable<int> Amount { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are DateTime? values, and ValidFromYear and ValidToYear further
        /// down are separate strings. Nothing here derives one from the other or checks that
        /// ValidFrom precedes ValidTo.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidTo { get; set; }
        public Nullable<bool> ProductIsActive { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public Nullable<int> DriverFleetTypeId { get; set; }
        public Nullable<int> CompanyGradeId { get; set; }
        public Nullable<int> IsNewStateId { get; set; }
        public string ProductTypeTitle { get; set; }
        public string ValidFromYear { get; set; }
        public string ValidToYear { get; set; }
        /// <summary>
        /// MinAge and MaxAge are both nullable, and the class does not enforce MinAge &lt;= MaxAge.
        /// </summary>
        public Nullable<int> MinAge { get; set; }
        public Nullable<int> MaxAge { get; set; }
        public Nullable<int> PeriodId { get; set; }
        public Nullable<int> BaseAmount { get; set; }
        public string PeriodTitle { get; set; }
        public Nullable<int> Days { get; set; }
        public Nullable<int> FixedDays { get; set; }
        public Nullable<int> FixedWeek { get; set; }
        public Nullable<int> FixedYear { get; set; }
        public Nullable<int> FixedMounth { get; set; }
        public Nullable<bool> ProductTypeIsActive { get; set; }
        /// <summary>
        /// The two JSON fields are raw strings; this class neither parses nor validates them.
        /// </summary>
        public string ProductJsonFieleds { get; set; }
        public string ProductTypeJsonFieleds { get; set; }
        /// <summary>
        /// HasAddedValue and AddedValue are set independently, and AddedValue is a double, so it
        /// can hold fractional values.
        /// </summary>
        public Nullable<bool> HasAddedValue { get; set; }
        public Nullable<double> AddedValue { get; set; }
        public Nullable<int> CompanyActivityTypeId { get; set; }
    }
}
