/*
 * Has the same members as vwTrafficLicenseCountByProductTypes plus FullName. The two are unrelated
 * types, so moving data between them means copying each property.
 */
using System;
namespace Elrarel.Web.DAL
{
    public  class vwTrafficLicenseCountByProductTypesAndUsers
    {
        public long RowNum { get; set; }
        public Nullable<System.DateTime> LicenseDate { get; set; }
        public int ProductTypeId { get; set; }
        public string Title { get; set; }
        public string FullName { get; set; }
        public Nullable<int> cnt { get; set; }
    }
}
