namespace Elrarel.Utcms.Definitions
{
    /// <summary>نوع مالکیت ناوگان در UTCMS (rqsFleetOwnershipType): 1 حقیقی، 2 حقوقی دولتی، 3 حقوقی خصوصی، 4 شهرداری (as 031's VehiclesService titles them)</summary>
    public enum FleetOwnershipType : byte
    {
        Sharkatega = 1,
        Dolati = 2,
        Siat = 3,
        Shahrdari_Dehyari = 4
    }
}
