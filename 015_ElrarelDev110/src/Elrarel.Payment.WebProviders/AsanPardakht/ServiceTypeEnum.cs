namespace Elrarel.Payment.WebProviders.AsanPardakht
{
    /// <summary>
    /// نوع سرویس درخواست توکن آسان پرداخت (serviceTypeId)
    /// </summary>
    public enum ServiceTypeEnum
    {
        Sale = 1,
        Bill = 3
    }
}
