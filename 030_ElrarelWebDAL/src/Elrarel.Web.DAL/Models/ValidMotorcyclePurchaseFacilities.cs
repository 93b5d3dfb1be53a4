/*
 * Links a motorcycle licensing id and a motorcycle id to an owner user name, with a nullable
 * IsDeleted flag; the class enforces no rule among them.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class ValidMotorcyclePurchaseFacilities
    {
        public int ValidMotorcyclePurchaseFacilitiesId { get; set; }
        public Nullable<int> MotorcycleLicensingId { get; set; }
        public Nullable<int> MotorcycleId { get; set; }
        public string MotorcycleLicensingOwnerUsername { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
