/*
 * Holds one row of payment data as plain auto-properties with no logic. PlateNo is the only
 * non-nullable member, so it reads 0 until assigned, while Amount, BillNo, DiscountPercent and
 * CreatedDate can be null.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Elrarel.Web.DAL
{
    public class vwCheckPaymentWhiteList
    {
        public System.Nullable<long> Amount { get; set; }
        public System.Nullable<long> BillNo { get; set; }
        public int PlateNo { get; set; }
        public string TrackId { get; set; }
        public string TrackKey { get; set; }
        public System.Nullable<decimal> DiscountPercent { get; set; }
        public System.Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
