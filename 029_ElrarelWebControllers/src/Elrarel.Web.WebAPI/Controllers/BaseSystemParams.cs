/*
 * Settings object that carries only a flag for whether the full layout is used.
 */
namespace Elrarel.Web.Controllers
{
    public class BaseSystemParams
    {
        public bool FullLayout { get; set; }
    }
}
