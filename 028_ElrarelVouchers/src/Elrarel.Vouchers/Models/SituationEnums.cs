namespace Elrarel.Vouchers.Models
{
    /// <summary>
    /// VoucherInformations.CompanyId of a voucher issued by no company: the voucher lists show CompanyId 0 and 1 as "انفرادی(حقیقی)".
    /// </summary>
    public enum SituationEnums
    {
        NaName = 1
    }
}
