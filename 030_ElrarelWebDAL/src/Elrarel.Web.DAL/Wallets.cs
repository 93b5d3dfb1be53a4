/*
 * Holds one wallet record as plain settable properties with no logic of their own; most columns
 * are Nullable, so a missing value is a separate state from zero or false.
 */
namespace Elrarel.Web.DAL
{
    using System;
    
    public partial class Wallets
    {
        public int WalletId { get; set; }
        public Nullable<int> UserId { get; set; }
        /// <summary>
        /// Balance and Debt are nullable longs, so a wallet can have no balance at all, which
        /// differs from 0; GetValueOrDefault() reads null as 0.
        /// </summary>
        public Nullable<long> Balance { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string RequestedByUser { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<long> Debt { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
