using System.Collections.Specialized;

namespace Elrarel.Payment.WebProviders.AsanPardakht
{
    /// <summary>
    /// فرم HTML که مرورگر را با متد POST به درگاه بانک می فرستد (همان فرم درگاه به پرداخت)
    /// </summary>
    public static class RedirectWithPost
    {
        public static string PrepareHtmlPOSTForm(string url, NameValueCollection data)
        {
            return BehPardakht.BehPardakhtService.PrepareHtmlPOSTForm(url, data);
        }
    }
}
