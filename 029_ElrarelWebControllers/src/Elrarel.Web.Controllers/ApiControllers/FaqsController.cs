/*
 * Lets authenticated callers list FAQs by category, add, remove and fetch FAQ entries, each action
 * delegating to a static CFaqs method. Removal runs over GET, and adding reads a Faqs object from
 * the request body.
 */
using System.Web.Http;

using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class FaqsController : ApiController
    {

        [HttpGet()]
        public object FaqListByCat([FromUri] int catId)
        {
            return CFaqs.ListByCat(catId);
        }

        [HttpPost()]
        public ServiceResult FaqAdd([FromBody] Faqs faq)
        {

            // Only Question, Answer and CatId are taken from the posted Faqs, and CatId is cast to
            // int before the call.
            return CFaqs.FaqAdd(faq.Question, faq.Answer, (int)faq.CatId);

        }


        [HttpGet()]
        public ServiceResult FaqRemove([FromUri] int faqId)
        {
            return CFaqs.FaqRemove(faqId);
        }

        [HttpGet()]
        public object FaqGetById([FromUri] int faqId)
        {
            return CFaqs.FaqGetById(faqId);
        }

    }
}
