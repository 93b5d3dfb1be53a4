/*
 * Defines the shapes used to store reverse-geocode results: the provider's reply model, and a list
 * wrapper whose items combine the reply fields with search fields and the request point.
 */
using Elrarel.Map.Providers.Models;
using System.Collections.Generic;


namespace Elrarel.Map.Models
{
    /// <summary>
    /// Wrapper passed to InsertLocations; only items is read there, and each item becomes one
    /// stored row.
    /// </summary>
    public class NeshanGeoLocationParamModel
    {
        public int count { get; set; }
        public List<NeshanGeoLocationItemParamModel> items { get; set; }
    }

    /// <summary>
    /// Serialized to JSON as one stored row; the controller fills it from a reverse-geocode reply
    /// and sets location from the request.
    /// </summary>
    public class NeshanGeoLocationItemParamModel
    {
        public string title { get; set; }

        public string address { get; set; }

        public string neighbourhood { get; set; }
        public string region { get; set; }

        public string type { get; set; }

        public string category { get; set; }

        public string status { get; set; }

        public string formatted_address { get; set; }

        public string route_name { get; set; }

        public string route_type { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        /// <summary>
        /// Typed as object so that any JSON shape for place deserializes; the controller only uses
        /// its string form.
        /// </summary>
        public object place { get; set; }

        public string municipality_zone { get; set; }

        public string in_traffic_zone { get; set; }

        public string in_odd_even_zone { get; set; }

        public object village { get; set; }

        public string county { get; set; }

        public string district { get; set; }
        public LocationModel location { get; set; }

    }

    /// <summary>
    /// Deserialized from the provider's reverse-geocode reply; its fields match the item model by
    /// name so it can be mapped onto one.
    /// </summary>
    public class NeshanReverseGeoCodeToAddressModel
    {
        public string status { get; set; }
        public string formatted_address { get; set; }
        public string route_name { get; set; }
        public string route_type { get; set; }
        public string neighbourhood { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public  object place { get; set; }
        public string municipality_zone { get; set; }
        public string in_traffic_zone { get; set; }
        public string in_odd_even_zone { get; set; }
        public object village { get; set; }
        public string county { get; set; }
        public string district { get; set; }
    }
}
