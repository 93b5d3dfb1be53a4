/*
 * Provides the plate inquiry that SymfaController awaits, plus a DbInstance property for database
 * access.
 */
using Elrarel.ValsaVanAPIProxy.HttpClientManagers;
using Elrarel.ValsaVanAPIProxy.Models;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Core.HttpClientFactory;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Elrarel.Web.Share.Attributes;
using System.Data.Entity;

namespace Elrarel.ValsaVanAPIProxy
{
    public static class SymfaService
    {
        /// <summary>
        /// Every read of DbInstance constructs a fresh ElrarelEntities context.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        public static async Task<ServiceResult> InquiryByPlateAsync(
                    string plate,
                    bool fromCache = true
        )
        {
            return null;
        }


    }

}
