/*
 * Pairs a FleetResult string with a nullable cnt integer, with no logic of its own.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwLicensingFleetResult
    {
        public string FleetResult { get; set; }
        public Nullable<int> cnt { get; set; }
    }
}
