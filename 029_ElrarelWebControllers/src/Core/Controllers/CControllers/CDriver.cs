/*
 * Looks up one driver licensing record by national code and returns it as a flat anonymous object.
 * The code is checked first, and the view is queried only if the check passes. The projection
 * copies the view's columns and adds one computed label built from the certificate flags.
 */
using Elrarel.Share.Extensions;
using Elrarel.Web.DAL;
using System.Data.Entity;
using System.Linq;

namespace Elrarel.Web.Controllers.CControllers {
    public partial class CDriver {
        #region Public Static Methods

        /// <summary>
        /// Returns null in two cases: when the national code fails validation and when no row
        /// matches. The result is typed as object, so callers get an anonymous type and cannot use
        /// its members through a static type.
        /// </summary>
        public static object GetDriverLicensesByNationalCode(string nationalCode) {
            // The context is disposed when the using block exits. The query runs inside this block
            // through FirstOrDefault, so the returned object is already materialized and does not
            // depend on the disposed context.
            using (var db = DbInstance) {
                // Validation is the only guard on the input. An invalid code returns null before
                // any query is built, although the context has already been created.
                if (nationalCode.ValidateNationalCode()) {
                    // The filter is written after Select and targets the projected NationalCode.
                    // The query still filters by the view's column and returns the first match.
                    // The DrivingLicense label starts with a base word and appends one word for
                    // each certificate flag that has a value and is true. A null flag counts as
                    // false. For example, with only CertificateP1 and CertificateP3 true, the
                    // label gets the first and third words appended.
                    return db.vwDriverLicensingWithConstTables.Select(p => new {
                        p.EducationDegreeTitle,
                        p.SacrificeTitle,
                        p.PhysicalConditionTitle,
                        p.MilitaryTitle,
                        p.LicensingStatusTitle,
                        p.ProvinceTitle,
                        p.CityTitle,
                        p.DriverLicenseId,
                        p.DriverId,
                        p.LicenseNumber,
                        p.MunicipalityCode,
                        p.FleetTypeId,
                        p.NationalCode,
                        p.BirthDate,
                        p.BirthPlaceCityCode,
                        p.BirthPlaceCityId,
                        p.BirthPlaceStateId,
                        p.MobileNumber,
                        p.LicenseDate,
                        p.RequestDate,
                        p.RegYear,
                        p.RegMonth,
                        p.RegDay,
                        p.LicenseStatusId,
                        p.RequestByUser,
                        p.UTCMSResult,
                        p.UTCMSResultCode,
                        p.UTCMSLastUpdate,
                        p.LastAcceptedDate,
                        p.IsNewLicense,
                        p.HealthCardExpiredDate,
                        p.HealthCardIssueDate,
                        p.HealthCardNumber,
                        p.DrivingLicenseValidationPeriodTitle,
                        p.DevCode,
                        p.DevDesc,
                        p.LicenseTypeId,
                        p.UTCMSExpireDate,
                        p.IsPaid,
                        p.RequestedBy_OfficeUsername,
                        p.UTCMSServiceTypeId,
                        p.UTCMSTrackingCode,
                        p.UTCMSLicenseId,
                        p.Name,
                        p.Family,
                        p.DrivingLicenseNumber,
                        p.CertificateP1,
                        p.CertificateP2,
                        p.CertificateP3,
                        p.HasInsurance,
                        p.RequestInsurance,
                        p.InsuranceNumber,
                        p.SelftInsuranceTypeId,
                        p.SelfInsuranceTitle,
                        p.PostalCode,
                        p.DrivingLicenseValidationPeriodId,
                        p.HasDriveSmartCard,
                        p.HasFreeZoneCarTag,
                        p.EductionDegreeId,
                        p.PhysicalConditionId,
                        p.SacrificialStatusId,
                        p.SoldiershipStatusId,
                        p.Gender,
                        p.DriveSmartCardNumber,
                        p.PhoneNumber,
                        p.DriverLicenseIssueDate,
                        p.DrivingLicenceSerialNumber,
                        p.HealthCartNumber,
                        p.HealthCartIssueDate,
                        p.CertificateVIP,
                        p.FleetType,
                        DrivingLicense = " پایه" + (p.CertificateP1.HasValue && p.CertificateP1.Value ? " یک" : "") + (p.CertificateP2.HasValue && p.CertificateP2.Value ? " دو" : "") + (p.CertificateP3.HasValue && p.CertificateP3.Value ? " سه" : "") + (p.CertificateVIP.HasValue && p.CertificateVIP.Value ? "ویژه" : "")
                    }).FirstOrDefault(p => p.NationalCode == nationalCode);
                } else return null;
            }
        }

        #endregion Public Static Methods
    }
}
