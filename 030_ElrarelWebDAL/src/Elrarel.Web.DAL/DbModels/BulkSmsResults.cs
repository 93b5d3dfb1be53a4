/*
 * Records the send outcome for one mobile number. SendResult is a nullable bool, so readers must
 * handle null as well as true and false.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class BulkSmsResults
    {
        public long Id { get; set; }
        public string MobileNumber { get; set; }
        public Nullable<bool> SendResult { get; set; }
        /// <summary>
        /// Links to a request only by value, with no navigation property, and is an int while this
        /// class's own key is a long.
        /// </summary>
        public Nullable<int> BulkSmsRequestId { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<System.DateTime> SendDate { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }

    }
}
