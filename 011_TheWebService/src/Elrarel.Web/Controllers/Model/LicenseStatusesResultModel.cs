/*
 * Describes a license status with show and edit flags. It gives value equality over all four
 * fields, so HashSet or Distinct treat matching records as one.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class LicenseStatusesResultModel : IEquatable<LicenseStatusesResultModel>
    {
        public int LicenseStatusId { get; set; }
        public string LicenseStatusTitle { get; set; }
        public bool IsShow { get; set; }
        public bool IsEdit { get; set; }
        public bool Equals(LicenseStatusesResultModel other)
        {
            // other must be non-null because its fields are read directly; titles compare with
            // ordinal string ==.
            if (this.LicenseStatusId == other.LicenseStatusId && this.LicenseStatusTitle == other.LicenseStatusTitle && this.IsShow == other.IsShow && this.IsEdit == other.IsEdit)
                return true;
            else
                return  false;
        }

        public override int GetHashCode()
        {
            int hashLicenseStatusId = this.LicenseStatusId.GetHashCode();

            int hashLicenseStatusTitle = this.LicenseStatusTitle == null ? 0 : this.LicenseStatusTitle.GetHashCode();

            int hashIsShow = this.IsShow.GetHashCode();

            int hashIsEdit = this.IsEdit.GetHashCode();

        
            // XOR keeps equal records on equal hashes. Bools hash to 1 or 0, so
            // IsShow=true/IsEdit=false and the reverse share a hash, and Equals then tells them
            // apart.
            return hashLicenseStatusId ^ hashLicenseStatusTitle ^ hashIsShow ^ hashIsEdit;
        }


    }
}
