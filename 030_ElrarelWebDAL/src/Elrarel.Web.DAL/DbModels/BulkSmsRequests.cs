/*
 * Flat record for one bulk message request. Every field except the int key is a string or
 * nullable, and nothing here requires EffectiveDateTime to follow CreateDate or QueryId to point
 * at an existing row.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class BulkSmsRequests
    {
        public int BulkSmsRequestId { get; set; }
        public string Description { get; set; }
        public string MessageBody { get; set; }
        public string RequestBy { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<System.DateTime> EffectiveDateTime { get; set; }
        public Nullable<bool> ServiceCreated { get; set; }
        public Nullable<int> QueryId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }

    }
}
