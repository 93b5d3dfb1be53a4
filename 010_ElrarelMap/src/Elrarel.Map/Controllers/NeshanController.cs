/*
 * Exposes authorized GET endpoints that pass address search and reverse geocoding to NeshanService
 * and wrap the provider results in ServiceResult replies. Reverse geocoding also builds a display
 * address and stores the provider result through GeoDbServices before replying. The other actions
 * return the configured default location and two key values read from SystemSettings.
 */
using Elrarel.Map.HttpClientManagers;
using Elrarel.Map.Models;
using Elrarel.Map.Providers;
using Elrarel.Map.Providers.Models;
using Elrarel.Map.Services;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elrarel.Map.Controllers
{
    [Authorize]
    [ShowInSwagger(true,"Developers")]
    public class NeshanController : ApiController
    {
        [HttpGet]
        public async Task<ServiceResult> SearchAddress(string term, double lat, double lng)
        {
            var result = await NeshanService.SearchAddressAsync(term, lat, lng);
            // Any provider failure becomes the generic unsuccessful message, so the text from the
            // provider's error mapper is not passed on.
            if (!result.IsSuccessful)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, result.ReturnValue, Const.MESSAGE_SYSTEM);
        }

        [HttpGet]
        public async Task<ServiceResult> ReverseGeoCodeToAddress(double lat,double lng)
        {
            var result = await NeshanService.ReverseGeoCodeToAddressAsync(lat, lng);
            if (!result.IsSuccessful)
            {
                return ServiceResult.GetUnSuccessful(Const.MESSAGE_UN_SUCCESS);
            }
            // The cast holds because ReverseGeoCodeToAddressAsync puts a
            // NeshanReverseGeoCodeToAddressModel in ReturnValue on success.
            var resultObject = (NeshanReverseGeoCodeToAddressModel)result.ReturnValue;
            var addressResult = resultObject.formatted_address;
            // place is an object, so it is tested through its string form; with formatted_address
            // "A" and place "B" the reply is "A، B", otherwise just "A".
            if(resultObject.place!=null && !resultObject.place.ToString().IsNullOrEmptyOrWhiteSpace())
            {
                addressResult = addressResult +"، "+ resultObject.place.ToString();
            }
            List<NeshanGeoLocationItemParamModel> lst = new List<NeshanGeoLocationItemParamModel>();
            var item = resultObject.MapAndClone<NeshanGeoLocationItemParamModel>();
            // x receives the request latitude and y the request longitude, not coordinates from
            // the provider.
            item.location = new LocationModel()
            {
                x=lat,y=lng
            };
            lst.Add(item);
            // One item is saved with isLocate true, which selects service id 2 in InsertLocations,
            // and this happens before the address is returned.
            GeoDbServices.InsertLocations(new NeshanGeoLocationParamModel
            {
                count = 1,
                items = lst
            },true);
            return ServiceResult.GetSuccessful(Const.MESSAGE_SUCCESS, addressResult, Const.MESSAGE_SYSTEM);
        }
        [HttpGet]
        public async Task<string> DefaultCityLocationToString()
        {
            return NeshanService.DefaultCityLocationToString();
        }
        [HttpGet]
        public async Task<ServiceResult> DefaultCityLocationToObject()
        {
            return NeshanService.DefaultCityLocationToObject();
        }
        [HttpGet]
        public string NeshanMapApiKey()
        {
            return SystemSettings.DbSettingItems.MapProveder_NeshanMapApikey;
        }
        [HttpGet]
        public string NeshanServiceApiKey()
        {
            return SystemSettings.DbSettingItems.MapProveder_NeshanServiceApikey;   
        }
    }
}
