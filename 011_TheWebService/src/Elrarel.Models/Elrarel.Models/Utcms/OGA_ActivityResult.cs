/*
 * Holds a license activity result with a result code, a message and a list of strings. ExpireDate
 * is non-nullable and LicenseStatus is a byte, unlike the nullable date and int status in
 * LicenseInquiryResult.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Utcms.Models
{
    public class OGA_ActivityResult
    {
        public DateTime ExpireDate { get; set; }

        public string ExpireDateShamsi { get; set; }

        public bool HasLicense { get; set; }

        public int LicenseId { get; set; }

        public string LicenseNumber { get; set; }

        public byte LicenseStatus { get; set; }

        public List<string> ObjList { get; set; }

        public int ResultCode { get; set; }

        public string ResultMessage { get; set; }
    }
}
