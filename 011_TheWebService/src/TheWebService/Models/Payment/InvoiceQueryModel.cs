using System;
using System.Collections.Generic;

namespace Elrarel.Models.Payment
{
    public class InvoiceQueryModel
    {
        #region مشخصات مدل
        /// <summary>
        /// زمان اینتروال تاریخ
        /// </summary>
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// زمان اینتروال تاریخ
        /// </summary>
        public DateTime? Todate { get; set; }

        /// <summary>
        /// نوع محصول
        /// </summary>
        public List<int> ProductIds { get; set; }

        /// <summary>
        /// شماره پلاک
        /// </summary>
        public string PlateNo { get; set; }
        #endregion
    }
}
