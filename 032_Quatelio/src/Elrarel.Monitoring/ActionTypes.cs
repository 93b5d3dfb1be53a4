namespace Elrarel.Monitoring
{
    /// <summary>The operation a Monitoring row records (its OperationName), given to MonitoringExtensions.SaveLog.</summary>
    public enum ActionTypes
    {
        Insert
    }
}
