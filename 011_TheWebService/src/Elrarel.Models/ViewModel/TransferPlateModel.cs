/*
 * Carries a plate transfer between two vehicles, each named by plate number and VIN, with string
 * document fields and an int State.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class TransferPlateModel
    {
        public string FirstVehiclePlateNo { get; set; }
        public string FirstVehicleVIN { get; set; }

        public string SecondVehiclePlateNo { get; set; }
        public string SecondVehicleVIN { get; set; }

        /// <summary>
        /// The fields prefixed TransferPlate form one group, and the ExitPublicPlate fields below
        /// form a second. No field has attributes, so any of them may be null.
        /// </summary>
        public string SecondVehicleOwnershipCertificateImage { get; set; }
        public string TransferPlateTechnicalLicensingImage { get; set; }
        public string TransferPlateTehranemanTaxImage { get; set; }
        public string TransferPlateDriverLicensingImage { get; set; }
        public string TransferPlateNationalCardImage { get; set; }
        public string TransferPlatePoliceClearanceCertificateImage { get; set; }
        public string TransferPlateNonAddictionImage { get; set; }

        public string ExitPublicPlatePowerOfAttorneyImage { get; set; }
        public string ExitPublicPlateNationalCardImage { get; set; }
        public string ExitPublicPlateOwnerShipCertificateImage { get; set; }
        public string ExitPublicPlateTehranemanTaxImage { get; set; }

        public int State { get; set; }
    }
}
