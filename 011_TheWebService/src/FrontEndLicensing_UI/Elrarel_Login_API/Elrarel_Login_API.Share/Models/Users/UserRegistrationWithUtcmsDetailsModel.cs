/*
 * Extends the registration model with vehicle and UTCMS request details: plate number, VIN, plate
 * text, license category title, and request type and id. It inherits Validate, so the base checks
 * still run, and its own fields add none.
 */
using Elrarel.Web.Share.Attributes;

namespace Elrarel.Web.Users.Models
{
    public class UserRegistrationWithUtcmsDetailsModel : UserRegistrationModel
    {
        [SwaggerExclude]
        public int PlateNo { get; set; }
        [SwaggerExclude]
        public string VIN { get; set; }
        [SwaggerExclude]
        public string LicenseCategotyTitle { get; set; }
        [SwaggerExclude]
        public string MisPlate { get; set; }
        [SwaggerExclude]
        public int? UtcmsRequestType { get; set; }
        [SwaggerExclude]
        public long? UtcmsRequestId { get; set; }




    }
}
