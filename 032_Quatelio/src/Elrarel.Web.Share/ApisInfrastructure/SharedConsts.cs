namespace Elrarel.Web.Share.ApisInfrastructure
{
    /// <summary>Keys the public API (Elrarel/API) shares between its infrastructure and its controllers.</summary>
    public static class SharedConsts
    {
        public static class ApisInfrastructureSharedConsts
        {
            /// <summary>HttpContext.Items key of the API caller's user name, set by BaseApiController.</summary>
            public const string USERNAME = "Username";
        }
    }
}
