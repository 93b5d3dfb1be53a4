/*
 * Describes one cancel reason: an id, a title and an active flag.
 */
namespace Elrarel.Utcms.Models
{
    public class CancelReasonsModel
    {
        public int CancelReasonId { get; set; }
        public bool IsActive { get; set; }
        public string Title { get; set; }
    }
}
