/*
 * Holds one system message row with an int key, a nullable Guid, optional sub-system and type ids,
 * text fields and a registration date split into year, month and day.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class SystemMessages
    {
        public int SystemMessageId { get; set; }
        public Guid? SystemMessageGUID { get; set; }
        public int? SubSystemId { get; set; }
        /// <summary>
        /// Same type as the SystemMessageTypes key, so the two compare directly.
        /// </summary>
        public int? SystemMessageTypeId { get; set; }
        public string MessegeText { get; set; }
        public string SystemMessageEnum { get; set; }
        public string SystemMessageDEsc { get; set; }
        public int? DevCode { get; set; }
        public string DevDesc { get; set; }
        public int? RegYear { get; set; }
        public int? RegMonth { get; set; }
        public int? RegDay { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
