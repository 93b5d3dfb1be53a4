/*
 * Holds one card terminal transaction as received. Every payment field, including date, time and
 * amount, is kept as a string. Beside them sit the requesting user, the creation time, a nullable
 * IsSent flag, and target user fields.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class PosTransactions
    {
        public int Id { get; set; }
        public string RRN { get; set; }
        public string RespCode { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// Date, time and Amount are text. Nothing here parses them, and ordering is lexical: an
        /// Amount of "900" sorts after "10000".
        /// </summary>
        public string TransactionDate { get; set; }
        public string TransactionTime { get; set; }
        public string Amount { get; set; }
        public string TerminalId { get; set; }
        public string TraceNo { get; set; }
        public string Pan { get; set; }
        public string RequestByUser { get; set; }
        public DateTime? CreateDate { get; set; }
        public bool? IsSent { get; set; }
        public int? ServerId { get; set; }
        public string TargetUserName { get; set; }
        public int? TargetUserId { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
