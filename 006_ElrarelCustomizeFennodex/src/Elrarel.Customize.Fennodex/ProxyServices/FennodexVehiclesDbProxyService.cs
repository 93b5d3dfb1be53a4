/*
 * Reads vehicle and applicant data for the customize module. SymfaStatusAsync either calls the
 * local FennodexVehiclesDbService directly or, when the proxy setting is on, sends the same vin
 * and plate as a GET query through the domain proxy client. The other two methods query the
 * ValsaVan entity context directly and do not consult that setting.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Elrarel.Customize.Fennodex.Models;
using Elrarel.Share;
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Web.Share;
using Elrarel.Customize.Fennodex.Services;
using Elrarel.Customize.Fennodex.ProxyServices;
using Elrarel.Web.Share.Core.HttpClientFactory;

namespace Elrarel.Customize.Fennodex.ProxyServices
{
    public class FennodexVehiclesDbProxyService
    {
        /// <summary>
        /// Expression-bodied property, so every read constructs a fresh ValsaVanEntities and no two
        /// method calls share a context.
        /// </summary>
        private static ValsaVanEntities ValsaVanDbInstance => new ValsaVanEntities();

        public static async Task<ServiceResult> SymfaStatusAsync(string vin, string plateNo)
        {
            if (!SystemSettings.ValsaVanInternalMethodsEnableProxy)
            {
                return await FennodexVehiclesDbService.SymfaStatusAsync(vin, plateNo);
            }
            else
            {
                // Both values are interpolated into the query string exactly as given.
                var apiUrl = $"/FennodexCustomize/API/FennodexVehicle/SymfaStatus?vin={vin}&plateNo={plateNo}";
                var result = await ElrarelDomainProxyHttpClientManager.GetAsync(apiUrl);
                return result;
            }
        }

        public static async Task<vwVehicle> VehicleInfoAsync(string vin, string plate)
        {
            ValsaVanEntities db = ValsaVanDbInstance;
            // Convert.ToInt64 throws FormatException for non-numeric text and yields 0 for null;
            // "0123" becomes 123, so leading zeros do not affect the match.
            var plateNo = Convert.ToInt64(plate);
            // Returns the first row matching both VIN and numeric plate, or null when none
            // matches.
            return db.vwVehicle.Where(p => p.VIN == vin && p.PlateNo == plateNo).FirstOrDefault();
        }

        public static async Task<object> QUserAsync(string param)
        {
            if (string.IsNullOrWhiteSpace(param))
            {
                // A blank or whitespace search returns an empty array instead of querying, which
                // would otherwise match every DisplayName; hence the object return type.
                return new object[0];
            }
            var db = ValsaVanDbInstance;
            return db.Applicants.Where(p => p.DisplayName.Contains(param)).ToList();
        }
    }
}
