/*
 * Groups a guest vehicle's input, its licensing input and four card or photo images into one
 * object, with each image carried as a plain string.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class GuestLicensingViewModel
    {
        public GuestVehicleInModel guestVehicle { get; set; }
        public GuestLicensingInViewModel guestLicensing { get; set; }
        public string greenCardImage { get; set; }
        public string technicalDiagnosisCardImage { get; set; }
        public string insuranceCardImage { get; set; }
        public string personalImage { get; set; }

    }
}
