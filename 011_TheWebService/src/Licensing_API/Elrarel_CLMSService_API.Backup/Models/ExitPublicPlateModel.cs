/*
 * Holds one exit-public-plate request: the vehicle's VIN, the plate as both a number string and
 * text, four supporting document images as strings, the requesting user and creation date. Its
 * state is stored both as a nullable integer and as display text, and the two are set
 * independently.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class ExitPublicPlateModel
    {
        public int ExitPublicPlateId { get; set; }
        public string VIN { get; set; }
        public string PlateNo { get; set; }
        public string PlateStr { get; set; }
        public int? VehicleId { get; set; }
        public string ExitPublicPlatePowerOfAttorneyImage { get; set; }

        public string ExitPublicPlateNationalCardImage { get; set; }

        public string ExitPublicPlateOwnerShipCertificateImage { get; set; }

        public string ExitPublicPlateTehranemanTaxImage { get; set; }
        public int? State { get; set; }
        public string StrState { get; set; }

        public string UserName { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
