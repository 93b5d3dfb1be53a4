/*
 * Extends WhiteListExceptionCommands with one image string.
 */
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers.Model
{
    public class WhiteListExceptionCommandsModel : WhiteListExceptionCommands
    {
        public string WhiteListExceptionImage { get; set; }
    }
}
