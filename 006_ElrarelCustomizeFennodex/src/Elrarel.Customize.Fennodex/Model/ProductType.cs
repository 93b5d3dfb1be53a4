/*
 * Product type ids as stored in ProductTypes.ProductTypeId; the refund service filters licence
 * transactions by them.
 */
namespace Model.Product
{
    /// <summary>
    /// نوع محصول (ProductTypes.ProductTypeId)
    /// </summary>
    public enum ProductType
    {
        WellTrafficCard = 1,
        WorkPermitIssuedCompany = 2,
        WorkPermitIssuedVehicle = 3,
        WorkPermitIssuedDriver = 4,
    }
}
