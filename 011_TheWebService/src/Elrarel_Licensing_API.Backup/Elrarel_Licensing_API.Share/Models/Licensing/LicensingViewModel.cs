/*
 * Wraps a Licensing entity and a Vehicles entity from the data layer together with a model string,
 * a user-acceptance flag, a birth date already held as text, and five document images kept as
 * strings.
 */
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers.Model
{
    public class LicensingViewModel
    {
        public Licensing Licensing { get; set; }
        public string Model { get; set; }
        public Vehicles Vehicle { get; set; }
        public bool AcceptByUser { get; set; }


        public string GreenLicensingImage { get; set; }
        public string TechnicalLicensingImage { get; set; }
        public string CommitmentImage { get; set; }
        public string ShamsiAccountBirthDate { get; set; }
        public string LicensingInsuranceImage { get; set; }
        public string LicensingLetterOfCommitment { get; set; }
    }
}
