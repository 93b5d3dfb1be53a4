/*
 * Holds one signature entry: a validity window, signer name and position, and signature and stamp
 * images as byte arrays. For the images, null and an empty array are different states.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class ReportsSign
    {
        public int ReportSignId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string FullName { get; set; }
        public string OrganizationalPosition { get; set; }
        public byte[] SignImage { get; set; }
        public byte[] StampImage { get; set; }
        public string CodeMapper { get; set; }
    }
}
