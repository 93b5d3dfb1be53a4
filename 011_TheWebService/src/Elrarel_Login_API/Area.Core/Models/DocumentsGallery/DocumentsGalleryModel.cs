/*
 * Bundles a licensing id with the owner's name, national code and requesting user, plus a list of
 * images, each image being raw bytes with extension and type strings.
 */
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class DocumentsGalleryModel
    {

        public int licensingId { get; set; }

        public List<ElrarelImaages> Images { get; set; }

        public string FullName { get; set; }

        public string NationalCode { get; set; }

        public string RequestByUser { get; set; }



    }

    public class ElrarelImaages
    {
        public string Extention { get; set; }

        public string Type { get; set; }

        public byte[] Content { get; set; }
    }
}
