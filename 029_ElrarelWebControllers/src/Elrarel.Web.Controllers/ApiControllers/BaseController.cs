/*
 * Exposes lookup lists such as fleet types, cities, fuel types and insurance companies as GET
 * endpoints for authenticated callers. Each action passes its query parameters unchanged to a
 * static CBase method and returns that result as an untyped object. The controller has no fields,
 * so its actions share no state and can be called in any order.
 */
using System.Web.Http;

using Elrarel.Share;
using Elrarel.Web.Controllers.CControllers;
using Elrarel.Web.Share.Attributes;
using PA.Framework;

namespace Elrarel.Web.Controllers.ApiControllers
{
    /// <summary>
    /// The class-level Authorize requires an authenticated caller for every action below. None of
    /// them adds a role list or AllowAnonymous, so any signed-in user can read these lists.
    /// </summary>
    [Authorize]
    [ShowInSwagger(true, "Developers")]
    public class BaseController : ApiController
    {

        /// <summary>
        /// fleetTypeId is a simple type, so Web API binds it from the query string. For example, a
        /// request carrying fleetTypeId=3 passes 3 to CBase.CarCategory.
        /// </summary>
        [HttpGet]
        public object CarCategories(int fleetTypeId)
        {
            return CBase.CarCategory(fleetTypeId);
        }

        [HttpGet]
        public object FleetTypes()
        {
            return CBase.FleetTypes();
        }

        [HttpGet]
        public object CarUsages()
        {
            return CBase.CarUsages();
        }

        [HttpGet]
        public object Cities()
        {
            return CBase.Cities();
        }


        /// <summary>
        /// withAll is read from the query string and passed through untouched. CompanyGrades,
        /// ProductsList and ProductTypesList handle their withAll flag the same way.
        /// </summary>
        [HttpGet]
        public object CompanyActivityTypes(bool withAll)
        {
            return CBase.CompanyActivityTypes(withAll);
        }

        [HttpGet]
        public object CompanyGrades(bool withAll)
        {
            return CBase.CompanyGrades(withAll);
        }

        [HttpGet]
        public object DrivingLicenseValidationPeriods()
        {
            return CBase.DrivingLicenseValidationPeriods();
        }

        [HttpGet]
        public object DriverLicensingFleetTypes()
        {
            return CBase.DriverLicensingFleetTypes();
        }


        [HttpGet]
        public object EducationDegrees()
        {
            return CBase.EducationDegrees();
        }


        [HttpGet]
        public object FleetOwnershipTypes()
        {
            return CBase.FleetOwnershipTypes();
        }


        [HttpGet]
        public object FuelTypes()
        {
            return CBase.FuelTypes();
        }


        [HttpGet]
        public object InsuranceCompanies()
        {
            return CBase.InsuranceCompanies();
        }


        [HttpGet]
        public object InsuranceOrganizations()
        {
            return CBase.InsuranceOrganizations();
        }


        [HttpGet]
        public object Nationalities()
        {
            return CBase.Nationalities();
        }


        /// <summary>
        /// Returns the same result as FleetOwnershipTypes, because both actions call
        /// CBase.FleetOwnershipTypes.
        /// </summary>
        [HttpGet]
        public object OwnershipTypes()
        {
            return CBase.FleetOwnershipTypes();
        }


        [HttpGet]
        public object PhysicalConditions()
        {
            return CBase.PhysicalCondition();
        }


        [HttpGet]
        public object SacrificialStatuses()
        {
            return CBase.SacrificialStatus();
        }


        [HttpGet]
        public object SelfInsuranceTypes()
        {
            return CBase.SelfInsuranceTypes();
        }


        [HttpGet]
        public object SoldierShipStatuses()
        {
            return CBase.SoldierShipStatuses();
        }

        [HttpGet]
        public object States()
        {
            return CBase.States();
        }

        [HttpGet]
        public object InsuranceTypeList()
        {
            return CBase.InsuranceTypeList();
        }

        [HttpGet]
        public object DrivingLicenseValidationPeriodList()
        {
            return CBase.DrivingLicenseValidationPeriodList();
        }

        /// <summary>
        /// subSystemId is taken from the query string and handed to CBase.LicensePeriodList as is.
        /// </summary>
        [HttpGet]
        public object LicensePeriodList(int subSystemId)
        {
            return CBase.LicensePeriodList(subSystemId);
        }
        [HttpGet]
        public object ProductsList(bool withAll)
        {
            return CBase.ProductsList(withAll);
        }
        [HttpGet]
        public object ProductTypesList(bool withAll)
        {
            return CBase.ProductTypesList(withAll);
        }
    }
}
