/*
 * Input for a debt payment, validated with DataAnnotations. Each Required attribute carries a
 * Persian message that is shown when its check fails.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class PaymentDebtVmInModel 
    { 
        [Required(ErrorMessage = "نام کاربری الزامی است")] 
        public string TokenUsername { get; set; } 
        [Required(ErrorMessage = "شماره صورتحساب الزامی است")] 
        public long BillNumber { get; set; } 
        [Required(ErrorMessage = "توضیحات الزامی است")] 
        public string Description { get; set; } 
        /// <summary>
        /// Required alone can't reject a long, because a boxed 0 is never null. The Range is what
        /// rejects Amount = 0 or a negative amount.
        /// </summary>
        [Required(ErrorMessage = "مبلغ الزامی است")] 
        [Range(1, long.MaxValue)] 
        public long Amount { get; set; } 
        [Required(ErrorMessage = "تاریخ صورتحساب الزامی است")] 
        public DateTime BillDate { get; set; } 
        [Required(ErrorMessage = "شماره پلاک الزامی است")] 
        [Range(100000000, 999999999, ErrorMessage = "پلاک معتبر نیست")] 
        public long Plate { get; set; }
    }
}
