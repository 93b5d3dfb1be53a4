/*
 * Three vehicle owner states stored as ushort, numbered from 1, so the default value 0 matches no
 * member.
 */
namespace Elrarel.Customize.Fennodex.Enums
{
    public enum FennodexVehicleOwnerStateEnums : ushort
    {
        NotFound_Logical = 1,
        InCurrentAccount = 2,
        InOtherAccount = 3,
    }
}
