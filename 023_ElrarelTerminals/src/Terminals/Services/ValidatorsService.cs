/*
 * Looks up a city in the vwProvinceCities view by its CityIranCode. It either wraps the matching
 * row in a ServiceResult or returns its CityId, with 0 when no row matches. Both methods are
 * static and get their own context through DbInstance.
 */
using Elrarel.Share;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using System.Linq;
using System.Threading.Tasks;

namespace Elrarel.Terminals.Services
{
    public class ValidatorsService
    {
        #region Instances

        /// <summary>
        /// Each read constructs a new ElrarelEntities, so no context is shared between calls.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        #endregion

        #region Public Actions

        /// <summary>
        /// Get  Province and City Info  If successfull.
        /// </summary>
        public static async Task<ServiceResult> ProvinceCitiesDetailsByCityCodeAsync(string cityCode)
        {
            var db = DbInstance;

            // If several rows share the code, FirstOrDefault takes the first; with no match it
            // yields null.
            var selctedCity = db.vwProvinceCities
                            .FirstOrDefault(p => p.CityIranCode == cityCode);

            if (selctedCity == null)
                return ServiceResult.GetUnSuccessful("شهر مورد نظر یاف نشد");


            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, selctedCity);

        }

        /// <summary>
        /// Return CityId If YProvinceCities have cityCode
        /// </summary>
        public static async Task<int> CityIdByCityCodeAsync(string cityCode)
        {
            var db = DbInstance;

            var selctedCity = db.vwProvinceCities
                            .FirstOrDefault(p => p.CityIranCode == cityCode);

            // An unknown code returns 0 instead of failing, so callers must treat 0 as not found.
            if (selctedCity == null)
                return 0;

            return selctedCity.CityId.Value;

        }

        #endregion
    }
}
