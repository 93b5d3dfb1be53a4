/*
 * Holds one row of the invalid-license listing: a status text and a recommended action text,
 * followed by B_-prefixed licensing fields. Every field except B_LicensingId is a string or
 * nullable, so consumers must handle missing values.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spLicensing_ListInvalidLicenses_Result
    {
        public string WhatActionShouldBeTaken { get; set; }
        public string LicenseStatus { get; set; }
        /// <summary>
        /// This is the only value-type field without Nullable, so it reads 0 when unset rather than
        /// null.
        /// </summary>
        public int B_LicensingId { get; set; }
        public Nullable<int> B_VehicleId { get; set; }
        public Nullable<int> B_LicenseStatusId { get; set; }
        public string B_LicenseNumber { get; set; }
        public Nullable<System.DateTime> B_LicenseDate { get; set; }
        public Nullable<System.DateTime> B_RequestDate { get; set; }
        public string B_RequestByUser { get; set; }
        public Nullable<System.DateTime> B_LastAcceptedDate { get; set; }
        public Nullable<System.DateTime> B_UtcmsCreateDate { get; set; }
        public Nullable<System.DateTime> B_ElrarelCreateDate { get; set; }
        public Nullable<System.DateTime> B_UtcmsAcceptDate { get; set; }
        public Nullable<System.DateTime> B_UTCMSExpireDate { get; set; }
    }
}
