/*
 * Holds a cancel reason entry keyed by an int Id, with a separate byte CancelReasonId limited to 0
 * through 255, a title, flags and an optional subsystem id.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class UtcmsCancelReasons
    {
        public int Id { get; set; }
        public byte CancelReasonId { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public string CodeMapper { get; set; }
    }
}
