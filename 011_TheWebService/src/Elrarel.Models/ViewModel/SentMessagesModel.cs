/*
 * Extends the SentMessages entity with one extra int, TicketId.
 */
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers.Model
{
    public class SentMessagesModel : SentMessages
    {
        public int TicketId { get; set; }
    }
}
