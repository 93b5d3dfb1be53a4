/*
 * Carries one driver-licensing activity row: the user, path and request time, with a registration
 * date split into separate year, month and day numbers.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spMonitoringDriverLicensingActivity_Result
    {
        public string driverLicensingId { get; set; }
        public string Path { get; set; }
        public string UserName { get; set; }
        public Nullable<System.DateTime> RequestDate { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
    }
}
