namespace Elrarel.Web.Share.Enums
{
    /// <summary>
    /// SubSystems.SubSystemId written on the SMS sent by the back office's user accounts.
    /// No source gives its id (1-4, 11 and 12 are other subsystems in the code): it takes 10.
    /// </summary>
    public enum SubSystemEnums
    {
        BackOffice = 10
    }
}
