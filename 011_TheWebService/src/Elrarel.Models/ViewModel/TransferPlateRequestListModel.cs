/*
 * Row of a plate transfer request list: source and target plates and VINs, their vehicle ids, the
 * request date, and the state as display text plus int StateValue.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class TransferPlateRequestListModel
    {
        public string FromPlateNo { get; set; }
        public string ToPlateNo { get; set; }
        public int TransferPlateRequestId { get; set; }
        public string FromVin { get; set; }
        public string FromPlate { get; set; }
        public string ToVin { get; set; }
        public string ToPlate { get; set; }
        public string State { get; set; }
        public DateTime RequestDate { get; set; }
        public int FromTransferPlateVehicleId { get; set; }
        public int ToTransferPlateVehicleId { get; set; }
        public int StateValue { get; set; }

    }
}
