/*
 * Holds one system message with its text, enum name, description, type, sub-system, codes,
 * registration date parts and a deletion flag.
 */
using System;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Elrarel.Web.DAL
{
    public class vwSystemMessages
    {
        public int SystemMessageId { get; set; }
        public Nullable<System.Guid> SystemMessageGUID { get; set; }
        public Nullable<int> SubSystemId { get; set; }
        public Nullable<int> SystemMessageTypeId { get; set; }
        public string MessegeText { get; set; }
        public string SystemMessageEnum { get; set; }
        public string SystemMessageDEsc { get; set; }
        public Nullable<int> DevCode { get; set; }
        public string DevDesc { get; set; }
        /// <summary>
        /// RegYear, RegMonth and RegDay are independent nullable ints, and no DateTime in this
        /// class feeds them.
        /// </summary>
        public Nullable<int> RegYear { get; set; }
        public Nullable<int> RegMonth { get; set; }
        public Nullable<int> RegDay { get; set; }
        /// <summary>
        /// IsDeleted is only stored; the class itself filters nothing on it.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
        public string SystemMesageTypeTitle { get; set; }
    }
}
