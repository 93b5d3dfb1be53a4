/*
 * Records a company request about a vehicle, with its date, a visibility flag, a small state code,
 * a description and deletion details.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class VehicleRequestsCompany
    {
        public int RequestId { get; set; }
        public Nullable<int> CompanyId { get; set; }
        public Nullable<int> VehicleId { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public Nullable<bool> IsVisible { get; set; }
        /// <summary>
        /// RequestState is a nullable byte, so a stored state lies in 0 through 255. An int needs a
        /// cast, and in an unchecked context 300 wraps to 44.
        /// </summary>
        public Nullable<byte> RequestState { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string DeletedBy { get; set; }
        public Nullable<System.DateTime> DeletedDate { get; set; }
        public string CodeMapper { get; set; }
    }
}
