namespace Elrarel.Share
{
    /// <summary>Values loaded once at the program's start (CoreHandlerService.LoadSystemParamsAsync).</summary>
    public static class GlobalParams
    {
        public static string ApplicationName { get; set; }
    }
}
