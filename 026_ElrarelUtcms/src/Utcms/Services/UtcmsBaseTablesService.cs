/*
 * Wraps a remote UTCMS request service and a local Entity Framework database that hold reference
 * tables. Read methods either hand back untracked queries over local tables or fetch lists from
 * the service, turning a zero count into an empty list. The two sync methods pull a full list from
 * the service and replace the matching local rows in a single save. The image update methods
 * convert a tracking code and forward the file bytes to the service. All service calls share one
 * static client, reached through the client property, and pass the same static credentials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ServiceModel;

using Elrarel.Web.DAL;
using Elrarel.Share;
using Elrarel.Share.Extensions;
using Elrarel.Utcms.ManageRequestService;

using static Elrarel.Web.Share.Const;
using static Elrarel.Web.Share.SystemSettings;

namespace Elrarel.Utcms.Services
{
    /// <summary>
    /// Stateless apart from its static fields, so callers use it only through static methods and
    /// every call shares the same client and credentials.
    /// </summary>
    internal class UtcmsBaseTablesService
    {

        #region [- Private Static DataMembers -]

        /// <summary>
        /// Static initializers run once when the type is first initialized. A later change to the
        /// settings is not seen until the process restarts.
        /// </summary>
        private static string username = Elrarel.Web.Share.SystemSettings.UTCMS_UserName;
        private static string password = Elrarel.Web.Share.SystemSettings.UTCMS_Password;

        /// <summary>
        /// Backing instance for the client property. It is passed by ref so the renew helper can
        /// swap in a new client.
        /// </summary>
        private static ManageRequestServiceClient clientInstance = new ManageRequestServiceClient();
        /// <summary>
        /// Every service call reads through this property rather than the field. The helper
        /// receives the field by ref plus a factory that builds a fresh client, so it can replace
        /// the stored instance between calls.
        /// </summary>
        private static ManageRequestServiceClient client => FaultedClients.Renew(ref clientInstance, () => new ManageRequestServiceClient());


        #endregion

        #region [- Private Static Members -]

        /// <summary>
        /// A new context is built on each access, so two reads of this property never share change
        /// tracking or a connection.
        /// </summary>
        private static ElrarelEntities DbInstance => new ElrarelEntities();

        #endregion



        #region [- Tables From DB -]

        //-------------------------------------

        public static async Task<object> GetAllCancelReasonListFromDBAsync()
        {
            // The context is not wrapped in using here, because the returned query still needs it
            // when the caller enumerates it.
            ElrarelEntities db = DbInstance;
            // Nothing runs against the database yet: the query is deferred and executes when the
            // caller enumerates it. AsNoTracking keeps the loaded rows out of the context's change
            // tracker.
            return (from i in db.UtcmsCancelReasons.AsNoTracking() select i).AsQueryable();
        }

        //-------------------------------------

        public static async Task<IQueryable> GetAllUsageTypeListFromDBAsync()
        {
            ElrarelEntities db = DbInstance;
            // Same deferred, untracked pattern as the cancel-reason query, but over the car usage
            // table.
            return (from i in db.UtcmsCarUsages.AsNoTracking() select i).AsQueryable();
        }

        //-------------------------------------

        public static async Task<ServiceResult> FleetImageUpdateFromDBAsync(
            byte[] fileValue,
            string trackingCode,
            int imageTypeId
            )
        {
            try
            {
                SvcImageUploadParams param = new SvcImageUploadParams()
                {
                    fileValue = fileValue,
                    fileTypeId = 1
                };

                // A null string converts to 0; text that is not a number throws FormatException,
                // which the general catch below turns into its message. Parsing follows the
                // current culture, so "12345" becomes 12345m.
                decimal tCode = Convert.ToDecimal(trackingCode);


                // Success is reported whenever this call returns without throwing; the returned
                // VoidResult is not inspected. The int to byte cast is unchecked by default, so
                // 300 would arrive as 44.
                VoidResult result = await client.FleetImageUpdateAsync(username, password, param, tCode, (byte)imageTypeId);

                return ServiceResult.GetSuccessful("ok");
            }
            catch (EndpointNotFoundException)
            {
                // An unreachable endpoint gets its own fixed message. Every other exception falls
                // through to the general catch and surfaces its own text.
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        //-------------------------------------

        public static async Task<List<EducationDegreeBusinessModel>> GetAllEducationDegreeListFromDBAsync()
        {
            // Despite the DB in its name, this method reads from the remote service, not the local
            // database. A positive TotalCount returns the service's list as is; zero yields a new
            // empty list, so callers can enumerate without a count check.
            EducationDegreeBMResult r = await client.GetAllEducationDegreeListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<EducationDegreeBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<LicenseExtendPeriodBusinessModel>> GetAllLicenseExtendPeriodListFromDBAsync()
        {
            LicenseExtendPeriodBMResult r = await client.GetAllLicenseExtendPeriodListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<LicenseExtendPeriodBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<LicenseUsageTypeBusinessModel>> GetAllLicenseUsageTypeListFromDBAsync()
        {
            LicenseUsageTypeBMResult r = await client.GetAllLicenseUsageTypeListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<LicenseUsageTypeBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<PhysicalConditionBusinessModel>> GetAllPhysicalConditionListFromDBAsync()
        {
            PhysicalConditionBMResult r = await client.GetAllPhysicalConditionListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<PhysicalConditionBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<ProvinceBusinessModel>> GetAllProvinceListFromDBAsync()
        {
            ProvinceBMResult r = await client.GetAllProvinceListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<ProvinceBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<SacrificeStatusBusinessModel>> GetAllSacrificeStatusListFromDBAsync()
        {
            SacrificeStatusBMResult r = await client.GetAllSacrificeStatusListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<SacrificeStatusBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<SoldiershipStatusBusinessModel>> GetAllSoldiershipStatusListFromDBAsync()
        {
            SoldiershipStatusBMResult r = await client.GetAllSoldiershipStatusListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<SoldiershipStatusBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<CarGroupBusinessModel>> GetCarGroupListByFleetTypeIdFromDBAsync(int fleetTypeId)
        {
            // fleetTypeId is cast to byte without a range check, so values above 255 wrap around
            // before they reach the service.
            CarGroupBMResult r = await client.GetCarGroupListByFleetTypeIdAsync(username, password, (byte)fleetTypeId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<CarGroupBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<CityBusinessModel>> GetCityListByProvinceIdFromDBAsync(int provinceId)
        {
            // provinceId is passed as int unchanged; an unknown province returns an empty list
            // whenever the service reports a zero count.
            CityBMResult r = await client.GetCityListByProvinceIdAsync(username, password, provinceId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<CityBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<LicenseExpiredPeriodBusinessModel>> GetLicenseExpiredPeriodListByFleetTypeFromDBAsync(int fleetTypeId)
        {
            LicenseExpiredPeriodBMResult r = await client.GetLicenseExpiredPeriodListByFleetTypeAsync(username, password, (byte)fleetTypeId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<LicenseExpiredPeriodBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<MunicipalityBusinessModel>> GetMunicipalityListByProvinceIdFromDBAsync(int provinceId)
        {
            MunicipalityBMResult r = await client.GetMunicipalityListByProvinceIdAsync(username, password, provinceId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<MunicipalityBusinessModel>();
        }

        //-------------------------------------

        #endregion

        #region [- Sync Tables From Service -]

        //-------------------------------------

        public static async Task<ServiceResult> SyncAllCancelReasonListAsync()
        {
            // The service is called before any database work, so a thrown service error leaves
            // local rows untouched.
            CancelReasonBMResult utcmsServiceResult = await client.GetAllCancelReasonListAsync(username, password);

            // An empty response returns failure early and keeps the existing local rows rather
            // than wiping the table.
            if (utcmsServiceResult.TotalCount == 0)
            {
                return ServiceResult.GetUnSuccessful("هیچ داده ای از سرویس UTCMS دریافت نشد");
            }


            using (var db = DbInstance)
            {
                // Only rows tagged with SubSystemId 2 are removed, and every inserted row gets the
                // same tag. Rows of other subsystems survive the sync.
                List<UtcmsCancelReasons> lst = db.UtcmsCancelReasons.Where(p => p.SubSystemId == 2).ToList();
                db.UtcmsCancelReasons.RemoveRange(lst);

                foreach (var item in utcmsServiceResult.ObjList)
                {
                    // CancelReasonId is nullable on the service model; a null value throws at
                    // .Value before SaveChanges, so neither the removals nor the additions are
                    // written.
                    db.UtcmsCancelReasons.Add(new UtcmsCancelReasons()
                    {
                        CancelReasonId = item.CancelReasonId.Value,
                        IsActive = item.IsActive,
                        Title = item.Title,
                        IsDeleted = false,
                        SubSystemId = 2
                    });

                }                

                // Removals and inserts go through one SaveChanges, and its result counts every
                // affected row. For example, 5 old rows removed and 7 added return 12. Zero is
                // treated as a save failure.
                if (db.SaveChanges() > 0)
                {
                    return ServiceResult.GetSuccessful(MESSAGE_SUCCESS);
                }
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات");
            }


        }


        //-------------------------------------


        public static async Task<ServiceResult> SyncAllLicenseUsageTypeListAsync()
        {
            // Both the read and the write side of this sync use the usage-type list from the
            // service, stored into the car usage table.
            UsageTypeBMResult utcmsServiceResult = await client.GetAllUsageTypeListAsync(username, password);

            if (utcmsServiceResult.TotalCount == 0)
            {
                return ServiceResult.GetUnSuccessful("هیچ داده ای از سرویس UTCMS دریافت نشد");
            }


            using (var db = DbInstance)
            {
                // Unlike the cancel-reason sync, this loads and removes every row in the table
                // with no subsystem filter, so the table ends up holding exactly what the service
                // returned.
                var lst = db.UtcmsCarUsages.ToList();
                db.UtcmsCarUsages.RemoveRange(lst);


                foreach (var item in utcmsServiceResult.ObjList)
                {
                    // Sequence is derived from the usage type id, so display order follows the
                    // service's ids. A usage type with id 4 gets sequence 4.
                    db.UtcmsCarUsages.Add(new UtcmsCarUsages()
                    {
                        CarUsageId = item.UsageTypeId,
                        Title = item.Title,
                        Sequence = item.UsageTypeId.ToInt32(),
                        CreationDate = item.CreationDate,
                        IsActive = item.IsActive,
                        IsDeleted = false
                    });

                }                

                // The same success rule as the cancel-reason sync applies: any affected row means
                // success, and zero returns the fixed save-failure message.
                if (db.SaveChanges() > 0)
                {
                    return ServiceResult.GetSuccessful(MESSAGE_SUCCESS);
                }
                return ServiceResult.GetUnSuccessful("خطا در ذخیره سازی اطلاعات");
            }


        }

        //-------------------------------------

        public static async Task<ServiceResult> FleetImageUpdateAsync(
            byte[] fileValue,
            string trackingCode,
            int imageTypeId
            )
        {
            try
            {
                SvcImageUploadParams param = new SvcImageUploadParams()
                {
                    fileValue = fileValue,
                    fileTypeId = 1
                };

                // The same conversion rules apply here: null gives 0, and non-numeric text raises
                // an exception that ends up as the returned message.
                decimal tCode = Convert.ToDecimal(trackingCode);


                // The image type id is narrowed to byte in the same unchecked way, and the call's
                // result is ignored beyond not throwing.
                VoidResult result = await client.FleetImageUpdateAsync(username, password, param, tCode, (byte)imageTypeId);

                return ServiceResult.GetSuccessful("ok");
            }
            catch (EndpointNotFoundException)
            {
                return ServiceResult.GetUnSuccessful("عدم امکان ارتباط با سرویس های UTCMS");
            }
            catch (Exception ex)
            {
                return ServiceResult.GetUnSuccessful(ex.Message);
            }
        }

        //-------------------------------------

        public static async Task<List<EducationDegreeBusinessModel>> GetAllEducationDegreeListAsync()
        {
            // This method and the ones after it mirror the earlier service reads with the same
            // zero-count rule, returning a fresh empty list when the service reports nothing.
            EducationDegreeBMResult r = await client.GetAllEducationDegreeListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<EducationDegreeBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<LicenseExtendPeriodBusinessModel>> GetAllLicenseExtendPeriodListAsync()
        {
            LicenseExtendPeriodBMResult r = await client.GetAllLicenseExtendPeriodListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<LicenseExtendPeriodBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<PhysicalConditionBusinessModel>> GetAllPhysicalConditionListAsync()
        {
            PhysicalConditionBMResult r = await client.GetAllPhysicalConditionListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<PhysicalConditionBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<ProvinceBusinessModel>> GetAllProvinceListAsync()
        {
            ProvinceBMResult r = await client.GetAllProvinceListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<ProvinceBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<SacrificeStatusBusinessModel>> GetAllSacrificeStatusListAsync()
        {
            SacrificeStatusBMResult r = await client.GetAllSacrificeStatusListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<SacrificeStatusBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<SoldiershipStatusBusinessModel>> GetAllSoldiershipStatusListAsync()
        {
            SoldiershipStatusBMResult r = await client.GetAllSoldiershipStatusListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<SoldiershipStatusBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<UsageTypeBusinessModel>> GetAllUsageTypeListAsync()
        {
            // This is the only service read here for usage types. It returns service models, while
            // GetAllUsageTypeListFromDBAsync queries the local table.
            UsageTypeBMResult r = await client.GetAllUsageTypeListAsync(username, password);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<UsageTypeBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<CarGroupBusinessModel>> GetCarGroupListByFleetTypeIdAsync(int fleetTypeId)
        {
            // fleetTypeId is narrowed to byte before the call, as in the other fleet-type lookup.
            CarGroupBMResult r = await client.GetCarGroupListByFleetTypeIdAsync(username, password, (byte)fleetTypeId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<CarGroupBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<CityBusinessModel>> GetCityListByProvinceIdAsync(int provinceId)
        {
            // The province filter is applied by the service. Here only the count is checked, and a
            // positive count returns the service's list.
            CityBMResult r = await client.GetCityListByProvinceIdAsync(username, password, provinceId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<CityBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<LicenseExpiredPeriodBusinessModel>> GetLicenseExpiredPeriodListByFleetTypeAsync(int fleetTypeId)
        {
            // The byte cast and empty-list fallback match the car group lookup for the same fleet
            // type.
            LicenseExpiredPeriodBMResult r = await client.GetLicenseExpiredPeriodListByFleetTypeAsync(username, password, (byte)fleetTypeId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<LicenseExpiredPeriodBusinessModel>();
        }

        //-------------------------------------

        public static async Task<List<MunicipalityBusinessModel>> GetMunicipalityListByProvinceIdAsync(int provinceId)
        {
            // Municipalities are fetched per province from the service. A zero count yields an
            // empty list, the same as for cities.
            MunicipalityBMResult r = await client.GetMunicipalityListByProvinceIdAsync(username, password, provinceId);
            if (r.TotalCount > 0)
                return r.ObjList;

            return new List<MunicipalityBusinessModel>();
        }

        //-------------------------------------

        #endregion



    }
}
