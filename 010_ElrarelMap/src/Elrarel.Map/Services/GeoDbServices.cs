/*
 * Stores provider results as JSON rows, reads stored search rows back into the search result
 * model, and computes the great-circle distance between two points.
 */
using Elrarel.Map.Models;
using Elrarel.Map.Providers.Models;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace Elrarel.Map.Services
{
    public class GeoDbServices
    {
        /// <summary>
        /// Every read builds a new context, so a method must keep the one instance it takes for its
        /// adds and its SaveChanges to act on the same context.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// Adds one row per item, holding the item's JSON and service id 2 when isLocate is true or
        /// 1 otherwise, then writes them all in one SaveChanges call; an empty items list adds no
        /// rows.
        /// </summary>
        public static void InsertLocations(NeshanGeoLocationParamModel param,bool isLocate)
        {
            var db = DbInstance;
            foreach (var item in param.items)
            {
                db.GeoLocations.Add(new GeoLocations
                {
                    GeoJsonResult = item.ToJson(),
                    SerivceId = isLocate ? 2 : 1
                });
            }
            db.SaveChanges();
        }
        public static NeshanSearchAddressResultModel ReturnLocations(string term,double lat,double lng)
        {
            var db = DbInstance;
            // Rows must match the configured code mapper, the municipality setting compared
            // against ProvinceId, and the exact term; at most 10 are read.
            var res = db.vwGeoLocations.Where(p=>p.CodeMapper==Web.Share.SystemSettings.UTCMS_CodeMapper &&
                                                 p.ProvinceId==Web.Share.SystemSettings.UTCMS_MunicipalityId &&
                                                 p.Keyword==term)
                                            .Take(10)
                                            .Select(p=>p.GeoJsonResult).ToList();
            // Only items is filled, so count keeps its default value.
            var final = new NeshanSearchAddressResultModel();
            final.items = new List<NeshanLocationModel>();
            foreach (var item in res)
            {
                var geoItem = JsonConvert.DeserializeObject<NeshanLocationModel>(item);
                final.items.Add(geoItem);
            }
            return final;
        }

        /// <summary>
        /// Haversine distance in kilometres on a sphere of radius 6371. Example: from (0,0) to
        /// (0,1), dLon is 0.017453 rad, a is about 0.0000762, c is 0.017453, and the result is
        /// about 111.19 km.
        /// </summary>
        public static double CalculateDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double R = 6371; // Radius of the Earth in kilometers
            double dLat = (lat2 - lat1) * Math.PI / 180.0;
            double dLon = (lon2 - lon1) * Math.PI / 180.0;
            double lat1Rad = lat1 * Math.PI / 180.0;
            double lat2Rad = lat2 * Math.PI / 180.0;

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(lat1Rad) * Math.Cos(lat2Rad) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            double distance = R * c; // Distance in kilometers

            return distance;
        }
    }
}
