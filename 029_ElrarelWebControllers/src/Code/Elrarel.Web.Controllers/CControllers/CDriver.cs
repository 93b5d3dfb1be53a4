/*
 * Loads one driver license row from the licensing view by id, with a readable label for its
 * certificate grades, and returns it as a price-bearing model. The flat view row is projected and
 * then converted into the model with MapAndClone. The price comes from an awaited ProductService
 * call keyed by fleet type and the new-license flag. When no price can be obtained, Price is set
 * to -1 rather than throwing. Callers get null when the id is not positive or matches no row.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Elrarel.Share.Extensions;
using System.Linq;
using System.Web.Http.Results;
using System.Net.Http.Headers;
using System.Data.Entity;
using Elrarel.Web.DAL;
using Elrarel.Models;
using Elrarel.Models.Payment;
using Elrarel.Web.Controllers.Model;
using System.Web;
using Elrarel.Web.Share;
using Elrarel.Security;
using Elrarel.Share;
using Elrarel.Payment.Services;


using Elrarel.Utility;
using Elrarel.FileManager;



namespace Elrarel.Web.Controllers.CControllers
{
    public partial class CDriver
    {

        public async static Task<vwDriverLicensingWithConstTablesAndPriceModel> FindDriverLicense(int driverLicenseId)
        {
            var context = DbInstance;
            // Ids of zero or below skip the query entirely and fall through to the final null.
            if (driverLicenseId > 0)
            {
                // The projection carries the view columns plus a computed DrivingLicense label.
                // The label starts with a fixed prefix and appends one fixed fragment for each of
                // CertificateP1, CertificateP2, CertificateP3 and CertificateVIP that equals true;
                // null or false adds nothing. For example, P1 true and P3 true gives prefix + P1
                // fragment + P3 fragment. FirstOrDefault then returns the first row whose
                // DriverLicenseId matches, or null when none does.
                var cdl = context.vwDriverLicensingWithConstTables.Select(p => new
                {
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
                    DrivingLicense = " پایه" + (p.CertificateP1 == true ? " یک" : "") + (p.CertificateP2 == true ? " دو" : "") + (p.CertificateP3 == true ? " سه" : "") + (p.CertificateVIP == true ? "ویژه" : "")
                }).FirstOrDefault(p => p.DriverLicenseId == driverLicenseId);

                if (cdl != null)
                {
                    // Members of the anonymous projection are mapped onto the price model, so any
                    // field missing from the projection above stays at its default in the model.
                    vwDriverLicensingWithConstTablesAndPriceModel model = cdl.MapAndClone<vwDriverLicensingWithConstTablesAndPriceModel>();
                    // A price lookup needs a fleet type, so a row without one goes straight to the
                    // -1 price branch.
                    if (cdl.FleetTypeId.HasValue)
                    {
                        // The lookup is keyed by fleet type, whether the license is new, and the
                        // license id, and it is awaited before the model is returned.
                        var serviceResult = await ProductService.DriverLicensePriceAsync(model.FleetTypeId.Value,
                                                                 model.IsNewLicense.Value,
                                                                 driverLicenseId);
                        if (serviceResult.IsSuccessful)
                        {
                            // On success, ReturnValue is treated as a ProductModel and its Amount
                            // becomes the price.
                            model.Price = ((ProductModel)serviceResult.ReturnValue).Amount.Value;
                        }
                        else
                        {
                            // A failed lookup still returns the model, so callers must check for
                            // Price == -1 rather than catch an error.
                            model.Price = -1;
                        }


                        return model;
                    }
                    else
                    {
                        model.Price = -1;
                        return model;
                    }
                }
                // A positive id that matches no row gives the same null result as an invalid id.
                return null;
            }
            return null;
        }
    }
}
