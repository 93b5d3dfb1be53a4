/*
 * Holds one request that refers to two vehicle rows by From and To ids, with request state, dates
 * and registration date parts.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class TransferPlateRequests
    {
        public int TransferPlateRequestId { get; set; }
        public Guid? TransferPlateRequestGUID { get; set; }
        public int? FromTransferPlateVehiceId { get; set; }
        public int? ToTransferPlateVehiceId { get; set; }
        public DateTime? RequestDate { get; set; }
        /// <summary>
        /// RequestState is a bare int?; the values it may take are not defined here.
        /// </summary>
        public int? RequestState { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public string RequestByUserName { get; set; }
        public bool? IsDeleted { get; set; }
        public DateTime? ConfirmDate { get; set; }
        public DateTime? LastChangeDate { get; set; }
        public string CodeMapper { get; set; }
    }
}
