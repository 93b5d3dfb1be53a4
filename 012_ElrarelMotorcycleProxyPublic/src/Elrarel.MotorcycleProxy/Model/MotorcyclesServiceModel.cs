/*
 * Extends MotorcycleLicensing with string fields for the license, driver, police clearance, health
 * card and technical diagnostic images, plus a model name and a nullable IsTrusted flag, whose
 * null stays distinct from false.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using System.Linq.Expressions;
using System.Web;
using Elrarel.Web.Share.Security;
using LinqKit;

namespace Elrarel.MotorcycleProxy.Model
{
    public class MotorcyclesServiceModel : MotorcycleLicensing
    {
        public string LicenseImage { get; set; }
        public string DriverImage { get; set; }
        public string PoliceClearanceCertificateImage { get; set; }

        public string HealthCardImage { get; set; }
        public string TechnicalDiagnosticImage { get; set; }


        public string Model { get; set; }

        public bool? IsTrusted { get; set; }
    }
}
