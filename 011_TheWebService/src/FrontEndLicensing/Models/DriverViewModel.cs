/*
 * Extends the Drivers data entity with a driver license id, a list of vehicle ids and six document
 * images held as strings, so one object carries both the entity fields and the upload data.
 */
using Elrarel.Web.DAL;
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class DriverViewModel : Drivers
    {
        public int DriverLicenseId { get; set; }
        public List<int> VehiclesIds { get; set; }

        public string DriverLicensingImage { get; set; }
        public string DriverLicensingHealthCardImage { get; set; }
        public string DriverLicensingNonAddictionImage { get; set; }
        public string DriverLicensingDrivingLicenseImage { get; set; }
        public string BackOfDriverLicenseImage { get; set; }
        public string EndOfMilitaryServiceCardImage { get; set; }

    }
}
