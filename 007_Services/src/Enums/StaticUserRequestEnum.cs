namespace Elrarel.Customize.Fennodex.Enums
{
    /// <summary>SendSmsModel.FromUserId of an SMS the system itself sends (the driver twin writes 0).</summary>
    public enum StaticUserRequestEnum
    {
        UserSystemBase = 0
    }
}
