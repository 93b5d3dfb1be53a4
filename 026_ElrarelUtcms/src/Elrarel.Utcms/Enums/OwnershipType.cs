namespace Elrarel.Utcms.Enums
{
    /// <summary>نوع مالکیت ناوگان در UTCMS (FleetOwnershipTypeId): 1 حقیقی، بقیه حقوقی (as 031's VehiclesService reads it)</summary>
    public enum OwnershipType : byte
    {
        شخصی = 1,
        عمومی = 2,
        تشکل = 3,
        همکاری = 4
    }
}
