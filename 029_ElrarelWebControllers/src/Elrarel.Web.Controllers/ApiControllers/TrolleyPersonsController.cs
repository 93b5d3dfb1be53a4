/*
 * Manages trolley person records and related person lookups for authenticated callers. The list
 * and remove actions require one of the listed roles, and adding and fetching by person are
 * awaited asynchronously. Record actions go to CTrolleyPersons, while person validation, person
 * lookup and print data go to CPersonService.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.DAL;
using Elrarel.Web.Share.Attributes;
using PA.Framework;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elrarel.Web.Controllers.ApiControllers
{
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class TrolleyPersonsController : ApiController
    {

        [PaQueryable]
        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet()]
        public IQueryable TrolleyPersonsList([FromUri] string searchValue)
        {
            return CTrolleyPersons.TrolleyPersonsList(searchValue);
        }


        [HttpPost()]
        public async Task<ServiceResult> TrolleyPersonsAdd([FromBody] TrolleyPersons trolleyPersoans)
        {
            return await CTrolleyPersons.TrolleyPersonsAdd(trolleyPersoans);
        }

        [HttpGet()]
        public async Task<object> GetTrolleyByPersonId(int personId)
        {
            return await CTrolleyPersons.GetTrolleyByPersonId(personId);
        }

        [Authorize(Roles = "1,2,5,9,10,11,12,14")]
        [HttpGet()]
        public ServiceResult TrolleyPersonsRemove([FromUri] int trolleyPersonId)
        {
            return CTrolleyPersons.TrolleyPersonsRemove(trolleyPersonId);
        }

        [HttpGet]
        public object TrolleyPersonsGetByIdForAdmin([FromUri] int trolleyPersonId)
        {
            // Calls the same CTrolleyPersons.TrolleyPersonsGetById lookup, keyed by
            // trolleyPersonId.
            return CTrolleyPersons.TrolleyPersonsGetById(trolleyPersonId);
        }

        [HttpGet]
        public object ValidatePerson([FromUri] string shamsiBirthDate, string nationalCode)
        {
            return CPersonService.ValidatePerson(shamsiBirthDate, nationalCode);
        }


        [HttpGet]
        public object GetPersonById([FromUri] int id)
        {
            return CPersonService.GetPersonById(id);
        }

        [HttpGet]
        public object GetTrolleyPrint([FromUri]int personId)
        {
           
            return CPersonService.GetTrolleyPrint(personId);
        }

    }

}
