/*
 * VehilceQueryModel wraps a success flag, a vin and a license string around a nested
 * VehilceQueryContentModel of vehicle and owner details. Inside that content, VehicleId and
 * IsConfirm are the only non-string members. Values such as model, capacity and installDate
 * therefore arrive as text.
 */
using System;
using Elrarel.ValsaVanAPIProxy.Models;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class VehilceQueryContentModel
    {
        public string mobile { get; set; }
        public string birthday { get; set; }
        /// <summary>
        /// PlateNo is the one PascalCase name among camelCase properties, and it sits alongside a
        /// separate plateNumber property.
        /// </summary>
        public string PlateNo { get; set; }
        public string sid { get; set; }
        public string vin { get; set; }
        public string fuel { get; set; }
        public string type { get; set; }
        public string model { get; set; }
        public string usage { get; set; }
        public string axelNo { get; set; }
        public string system { get; set; }
        public string message { get; set; }
        public string typeVar { get; set; }
        public string wheelNo { get; set; }
        public string capacity { get; set; }
        public string engineNo { get; set; }
        public string lastName { get; set; }
        public string subUsage { get; set; }
        public string chassisNo { get; set; }
        public string firstName { get; set; }
        public string mainColor { get; set; }
        public string ownerShip { get; set; }
        public string cylinderNo { get; set; }
        public string fatherName { get; set; }
        public string issuePlace { get; set; }
        public string installDate { get; set; }
        public string plateNumber { get; set; }
        public string secondColor { get; set; }
        public string nationalCode { get; set; }
        public string ownerUserName { get; set; }
        public int VehicleId { get; set; }
        /// <summary>
        /// A nullable bool has three states: true, false, and null when never set.
        /// </summary>
        public System.Nullable<bool> IsConfirm { get; set; }
    }
    public class VehilceQueryModel
    {
        public bool success { get; set; }
        public string vin { get; set; }
        public string license { get; set; }
        /// <summary>
        /// content is null until assigned, so read its nested fields only after a null check.
        /// </summary>
        public VehilceQueryContentModel content { get; set; }
    }
}
