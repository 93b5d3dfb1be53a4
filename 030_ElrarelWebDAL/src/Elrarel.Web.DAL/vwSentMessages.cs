/*
 * Holds one sent message with its time, recipient and sender names, mobile number, body and
 * sub-system title.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwSentMessages
    {
        /// <summary>
        /// SentDateTime is non-nullable and reads DateTime.MinValue when never assigned.
        /// </summary>
        public System.DateTime SentDateTime { get; set; }
        /// <summary>
        /// long? is the same type as Nullable&lt;long&gt; used on the next line.
        /// </summary>
        public long? FnKeyId { get; set; }
        public Nullable<long> MobileNumber { get; set; }
        public string ToUserName { get; set; }
        public string MessageBody { get; set; }
        public string SubSystemTite { get; set; }
        public string FromUserName { get; set; }
    }
}
