/*
 * Holds a MotorcycleLicensing entity next to plain text fields for the model, the driver's full
 * name, the requesting user and a description, so one object carries a licensing record with its
 * labels.
 */
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using System.Web;

namespace Elrarel.MotorcycleProxy.Model
{
    public class MotorcycleLicensingViewModel
    {
        public MotorcycleLicensingViewModel()
        {

        }

        public MotorcycleLicensing MotorcycleLicensing { get; set; }
        public string Model { get; set; }
        public string DriverFullName { get; set; }
        public string RequestedByUser { get; set; }
        public string Description { get; set; }
    }
}
