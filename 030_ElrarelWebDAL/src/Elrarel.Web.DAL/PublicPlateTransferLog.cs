/*
 * Logs one plate transfer: plate, VIN and vehicle id, the transfer date and the creation time, and
 * the date split into three nullable parts. The parts are named RegYear, RegMonth and RegDate, not
 * RegDay as elsewhere.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class PublicPlateTransferLog
    {
        public int LogId { get; set; }
        public int? PlateNo { get; set; }
        public string VIN { get; set; }
        public int? VehicleId { get; set; }
        public DateTime? TransferDate { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDate { get; set; }
        public string CodeMapper { get; set; }
    }
}
