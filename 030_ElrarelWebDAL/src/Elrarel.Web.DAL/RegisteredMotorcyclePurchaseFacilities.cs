/*
 * Links one purchase facility to one motorcycle licensing through two nullable int ids, with a
 * registration date, deletion flag and CodeMapper.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class RegisteredMotorcyclePurchaseFacilities
    {
        public int RegisteredMotorcyclePurchaseFacilitiesId { get; set; }
        public int? MotorcyclePurchaseFacilitiesId { get; set; }
        public int? MotorcycleLicensingId { get; set; }
        public DateTime? RegisterDate { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
