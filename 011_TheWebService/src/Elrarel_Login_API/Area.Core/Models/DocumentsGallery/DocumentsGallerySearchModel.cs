/*
 * Carries the criteria for a document gallery search: a non-nullable category id and seven
 * optional string keys, among them plate, license number and VIN.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class DocumentsGallerySearchModel
    {
        public int CategoryId { get; set; }

        public string EconamicCode { get; set; }

        public string NationalId { get; set; }

        public string OwnerNationalCode { get; set; }

        public string NationalCode { get; set; }

        public string PlateNo { get; set; }

        public string LicenseNumber { get; set; }

        public string VIN { get; set; }

    }
}
