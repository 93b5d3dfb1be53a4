/*
 * Represents one sent message record. It holds the state and subsystem, the sender and recipient
 * by name and id, the target mobile number, plate and national code, the body and extra info, a
 * send count, and a registration date split into year, month and day.
 */
using System;

namespace Elrarel.Web.DAL
{

    public  class SentMessages
    {
        /// <summary>
        /// The non-nullable numeric key; SentMessageGUID is a separate optional identifier.
        /// </summary>
        public long SentMessageId { get; set; }
        public Nullable<System.Guid> SentMessageGUID { get; set; }
        public int SmsStateId { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public System.DateTime SentDateTime { get; set; }
        public Nullable<int> SystemMessageId { get; set; }
        public Nullable<long> FnKeyId { get; set; }
        /// <summary>
        /// Stored as a long, so any leading zeros of a phone number are not kept.
        /// </summary>
        public Nullable<long> MobileNumber { get; set; }
        public string FromUserName { get; set; }
        public Nullable<int> FromUserId { get; set; }
        public string ToUserName { get; set; }
        public Nullable<int> ToUserId { get; set; }
        public Nullable<int> PlateNo { get; set; }
        public string NationalCode { get; set; }
        public string MessageBody { get; set; }
        public string ExtraInfo { get; set; }
        public Nullable<int> SentCount { get; set; }
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        /// <summary>
        /// This is a nullable flag. A filter such as IsDeleted == false skips rows where it is
        /// null, because null == false evaluates to false.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<long> JobId { get; set; }
        public Nullable<int> MessageTemplateId { get; set; }
        public string CodeMapper { get; set; }
    }
}
