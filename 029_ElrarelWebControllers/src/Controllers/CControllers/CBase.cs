/*
 * Builds lookup lists, mostly id and title pairs, for selection controls, each read from an Entity
 * Framework context. Every static method takes a fresh context from DbInstance, reads one entity
 * set and returns it typed as object. Some return deferred queries projected to anonymous objects,
 * and these run only when the caller enumerates them. Others call ToList and return loaded
 * entities. Methods with withAll put an entity with id 0 and a fixed title ahead of the database
 * rows, so callers get a catch-all choice. The class keeps no state between calls, and contexts
 * are not disposed here, so deferred queries can still run later.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using Elrarel.Web.DAL;

namespace Elrarel.Web.Controllers.CControllers
{
    public class CBase
    {
        /// <summary>
        /// Each read creates a new context, so no two method calls share change tracking or a
        /// connection.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }

        /// <summary>
        /// The returned IQueryable has not run yet. The SQL selecting only the id and title columns
        /// executes when the caller enumerates it, using the context created in this call.
        /// </summary>
        public static object InsuranceOrganizations()
        {
            var dbContext = DbInstance;
            var q = dbContext.InsuranceOrganizations;

            var ret = q.Select(p => new { p.InsuranceOrganizationId, p.Title });
            return ret;
        }

        public static object InsuranceCompanies()
        {
            var dbContext = DbInstance;
            var q = dbContext.InsuranceCompanies;

            var ret = q.Select(p => new { p.InsuranceCompanyId, p.Title });
            return ret;
        }

        public static object FuelTypes()
        {
            var dbContext = DbInstance;
            var q = dbContext.FuelTypes;

            var ret = q.Select(p => new { p.FuelTypeId, p.Title });
            return ret;
        }

        public static object FleetOwnershipTypes()
        {
            var dbContext = DbInstance;
            var q = dbContext.FleetOwnershipTypes;

            var ret = q.Select(p => new { p.FleetOwnershipTypeId, p.Title });
            return ret;
        }

        public static object EducationDegrees()
        {
            var dbContext = DbInstance;
            var q = dbContext.EducationDegrees;

            // Sequence is kept in the projection so that OrderBy can sort on it after the
            // projection. Callers therefore see Sequence as a third property.
            var qw = q.Select(p => new { p.EducationDegreeId, p.Title, p.Sequence }).OrderBy(p => p.Sequence);
            return qw;
        }

        public static object SelfInsuranceTypes()
        {
            var dbContext = DbInstance;
            var q = dbContext.SelfInsuranceTypes;

            var ret = q.Select(p => new { p.SelfInsuranceTypeId, p.Title });
            return ret;
        }

        public static object SoldierShipStatuses()
        {
            var dbContext = DbInstance;
            var q = dbContext.SoldierShipStatuses;

            var ret = q.Select(p => new { p.SoldiershipStatusId, p.Title });
            return ret;
        }

        public static object States()
        {
            var dbContext = DbInstance;
            var q = dbContext.Province;

            // ProvinceId is renamed so callers receive the key under the name StateId rather than
            // ProvinceId.
            var ret = q.Select(p => new { StateId = p.ProvinceId, p.Title });
            return ret;
        }

        public static object DrivingLicenseValidationPeriodList()
        {
            var dbContext = DbInstance;
            var q = dbContext.DrivingLicenseValidationPeriods;

            var ret = q.Select(p => new { p.DrivingLicenseValidationPeriodId, p.Title });
            return ret;
        }

        public static object SacrificialStatus()
        {
            var dbContext = DbInstance;
            var q = dbContext.SacrificialStatuses;

            var qw = q.Select(p => new { p.SacrificialStatusId, p.Title, p.Sequence }).OrderBy(p => p.Sequence);
            return qw;
        }

        /// <summary>
        /// With withAll true and three rows in the table, the result has four items, and the
        /// placeholder with id 0 is first. The list is not sorted again after the rows are added,
        /// so the placeholder stays first whatever its Sequence of -1 would imply.
        /// </summary>
        public static object CompanyActivityTypes(bool withAll)
        {
            var dbContext = DbInstance;

            var array = new List<CompanyActivityTypes>();

            if (withAll)
            {
                array.Add(new CompanyActivityTypes()
                {
                    CompanyActivityTypeId = 0,
                    Title = "همه",
                    Sequence = -1
                });
            }
            // ToList runs the query here, so the returned list already holds the loaded entities
            // ordered by Sequence.
            array.AddRange(dbContext.CompanyActivityTypes.OrderBy(p => p.Sequence).ToList());

            return array;
        }

        public static object DriverLicensingFleetTypes()
        {
            var dbContext = DbInstance;
            var q = dbContext.DriverLicensingFleetTypes;

            var ret = q.Select(p => new { p.DriverLicensingFleetTypeId, p.Title });
            return ret;
        }

        public static object DrivingLicenseValidationPeriods()
        {
            var dbContext = DbInstance;
            var q = dbContext.DrivingLicenseValidationPeriods;

            var ret = q.Select(p => new { p.DrivingLicenseValidationPeriodId, p.Title });
            return ret;
        }

        public static object CompanyGrades(bool withAll)
        {
            var dbContext = DbInstance;

            var array = new List<CompanyGrades>();

            if (withAll)
            {
                array.Add(new CompanyGrades()
                {
                    CompanyGradeId = 0,
                    Title = "همه"
                });
            }
            // AddRange enumerates the DbSet at once. No OrderBy is applied, so rows follow
            // whatever order the database returns.
            array.AddRange(dbContext.CompanyGrades);

            return array;
        }

        public static object PhysicalCondition()
        {
            var dbContext = DbInstance;
            var q = dbContext.PhysicalConditions;

            var ret = q.Select(p => new { p.PhysicalConditionId, p.Title });
            return ret;
        }

        public static object Nationalities()
        {
            var dbContext = DbInstance;
            var q = dbContext.Nationalities;

            var ret = q.Select(p => new { p.NationalityId, p.Title });
            return ret;
        }

        public static object CarUsages()
        {
            var dbContext = DbInstance;
            var q = dbContext.UtcmsCarUsages;

            var qw = q.Select(p => new { p.CarUsageId, p.Title, p.Sequence }).OrderBy(p => p.Sequence);
            return qw;
        }

        public static object Cities()
        {
            var dbContext = DbInstance;
            var q = dbContext.ProvinceCities;

            var ret = q.Select(p => new { p.CityId, p.Title });
            return ret;
        }

        public static object FleetTypes()
        {
            var dbContext = DbInstance;
            var q = dbContext.FleetTypes;

            var ret = q.Select(p => new { p.Title, p.FleetTypeId });
            return ret;
        }

        public static object CarCategory(int fleetTypeId)
        {
            var dbContext = DbInstance;
            // The filter is applied in the database. A fleetTypeId that matches no row yields an
            // empty sequence, not an error.
            var q = dbContext.CarCategories.Where(x => x.FleetTypeId == fleetTypeId);

            var qw = q.Select(p => new { p.Title, p.CarCategoryId, p.Sequence }).OrderBy(p => p.Sequence);
            return qw;
        }

        public static object InsuranceList()
        {
            // This method builds the context directly instead of through DbInstance, with the same
            // effect. It returns whole entities rather than id and title pairs.
            var dbContext = new ElrarelEntities();

            var array = dbContext.InsuranceCompanies.ToList();

            return array;
        }

        public static object EngineTypes()
        {
            var dbContext = new ElrarelEntities();
            var array = dbContext.EngineTypes.ToList();

            return array;
        }

        public static object MotorcycleUsagesList()
        {
            var dbContext = new ElrarelEntities();
            var array = dbContext.MotorcycleUsages.ToList();

            return array;
        }

        public static object InsuranceTypeList()
        {
            var dbContext = new ElrarelEntities();
            var array = dbContext.SelfInsuranceTypes.ToList();

            return array;
        }

        public static object LicensePeriodList(int subSystemId)
        {
            var dbContext = new ElrarelEntities();
            // Only rows of the given subsystem that are flagged active are kept. The list is
            // materialized before returning.
            var array = dbContext.LicensePeriods.Where(p => p.SubSystemId == subSystemId && p.IsActive == true).ToList();

            return array;
        }

        /// <summary>
        /// The placeholder has ProductTypeId 0 as well as ProductId 0, so it matches no real
        /// product type key taken from the table.
        /// </summary>
        public static object ProductsList(bool withAll)
        {
            var dbContext = new ElrarelEntities();
            List<Products> array = new List<Products>();
            if (withAll)
            {
                array.Add(new Products()
                {
                    ProductId = 0,
                    ProductTypeId = 0,
                    Title = "همه",
                    IsActive = true
                });
            }
            // The local time is captured once so both date bounds compare against the same moment.
            // EF sends it as a query parameter.
            DateTime today = System.DateTime.Now;
            // Both bounds are inclusive. A product whose ValidTo equals the captured moment is
            // still listed, and one whose ValidFrom is a second later is not.
            array.AddRange(dbContext.Products.Where(p => p.IsActive == true && p.ValidFrom <= today && today <= p.ValidTo).ToList());

            return array;
        }

        public static object ProductTypesList(bool withAll)
        {
            var dbContext = new ElrarelEntities();
            List<ProductTypes> array = new List<ProductTypes>();
            if (withAll)
            {
                array.Add(new ProductTypes()
                {
                    ProductTypeId = 0,
                    Title = "همه",
                    IsActive = true
                });
            }
            // Only active product types are added after the optional placeholder. No ordering is
            // applied.
            array.AddRange(dbContext.ProductTypes.Where(p => p.IsActive == true).ToList());

            return array;
        }
    }
}
