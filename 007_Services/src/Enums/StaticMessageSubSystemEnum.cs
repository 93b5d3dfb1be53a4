namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>SendSmsModel.SubSystemId of the Fennodex jobs' SMS: SubSystems.SubSystemId (1 vehicle licensing, as Elrarel.Web.Share.SubSystems).</summary>
    public enum StaticMessageSubSystemEnum
    {
        Licensing = (int)global::Elrarel.Web.Share.SubSystems.Lis_Licensing
    }
}
