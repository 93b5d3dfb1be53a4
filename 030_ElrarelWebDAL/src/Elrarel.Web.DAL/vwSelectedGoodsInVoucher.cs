/*
 * Links a voucher to one selected good, with a description.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwSelectedGoodsInVoucher
    {
        public int VoucherInGoodsId { get; set; }
        public Nullable<int> VoucherInformationId { get; set; }
        public Nullable<int> VoucherGoodId { get; set; }
        public string Description { get; set; }
    }
}
