/*
 * Models for provider search replies: a result wrapper holding a count and the matched places,
 * each with an x/y point.
 */
using System.Collections.Generic;

namespace Elrarel.Map.Providers.Models
{
    public class NeshanLocationModel
    {
        public string title { get; set; }

        public string address { get; set; }

        public string neighbourhood { get; set; }

        public string region { get; set; }

        public string type { get; set; }

        public string category { get; set; }
        public LocationModel location { get; set; }
    }

    /// <summary>
    /// Plain coordinate pair; the reverse-geocode controller stores latitude in x and longitude in
    /// y.
    /// </summary>
    public class LocationModel
    {
        public double x { get; set; }
        public double y { get; set; }
    }


    public class NeshanSearchAddressResultModel
    {
        public int count { get; set; }

        public List<NeshanLocationModel> items { get; set; }
    }
}
