/*
 * One row per office username with six nullable integer counts under Persian property names. A
 * null count is distinct from zero, so add the counts with care.
 */
using System;

namespace Elrarel.Web.DAL
{
    public  class spReport_CountOfOfficeActivityByLicenseCategoryDateToDate_Result
    {
        public string RequestedBy_OfficeUsername { get; set; }
        public Nullable<int> پروانه_فعالیت_وانت { get; set; }
        public Nullable<int> پروانه_فعالیت_کامیونت { get; set; }
        public Nullable<int> پروانه_فعالیت_کامیون { get; set; }
        public Nullable<int> پروانه_اشتغال_وانت { get; set; }
        public Nullable<int> پروانه_اشتغال_کامیونت { get; set; }
        public Nullable<int> پروانه_اشتغال_کامیون { get; set; }
    }
}
