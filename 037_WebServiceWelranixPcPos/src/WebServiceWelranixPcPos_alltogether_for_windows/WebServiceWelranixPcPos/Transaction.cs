/*
 * Holds one card transaction's fields as plain strings; all start empty except EntryType, which
 * starts null.
 */
using System;
using System.Web;

namespace WebServiceWelranixPcPos
{
    public class Transaction
    {
        public string PAN = "";
        public string SVC = "";
        public string Stan = "";
        public string RRN = "";
        public string Amount = "";
        public string DateTime = "";
        public string ResponseCode = "";
        public string EntryType { get; set; }
    }
}
