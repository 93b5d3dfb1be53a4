/*
 * Rahyab's reply to a single send: a code, error text and an identity string.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class RahyabSingleMessageResultModel
    {
        public string code { get; set; }
        public string errorMsg { get; set; }
        public string identity { get; set; }
    }
}
