/*
 * Links one driver, by user name, to a list of vehicle guids, with a second list of selected guids
 * beside it; both lists hold guids as strings.
 */
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class DriverVehiclesAssignmentModel
    {
        public string DriverUserName { get; set; }
        public List<string> VehicleGuids { get; set; }

        public List<string> SelectedVehicleGuids { get; set; }
    }
}
