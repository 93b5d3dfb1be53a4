/*
 * Maps the main SQL Server database for Entity Framework 6 and wraps five of its stored
 * procedures. The context exposes tables and views as DbSet properties. When EF first needs the
 * model it calls OnModelCreating, which hands the builder to the static Configure: there
 * table-name pluralization is turned off, keys are declared, one table is moved to another schema,
 * and relationships whose foreign keys EF can't find by name are wired. The procedure wrappers
 * build their arguments through one shared helper that sends null as a database NULL, and each
 * runs at once: three return materialized lists and two an affected-row count. The assembly
 * attribute lets the Elrarel.Tests assembly call the internal Configure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Elrarel.Tests")]

namespace Elrarel.Web.DAL
{
    /// <summary>
    /// The EF6 context of the main SQL Server database. The EDMX it was generated from is gone, so
    /// keys, the schema of the voucher tables and the function imports are written out here by hand.
    /// </summary>
    public partial class ElrarelEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF look for a connection string called ElrarelEntities in the
        /// application's config file and throw if there is none, rather than making up a database
        /// name by convention. Every instance needs that entry, while building the model through
        /// Configure alone does not.
        /// </summary>
        public ElrarelEntities()
            : base("name=ElrarelEntities")
        {
        }

        /// <summary>
        /// DbContext fills each DbSet property that has a public setter when the context is
        /// constructed, and each set's element type enters the model. The sets are virtual, so a
        /// subclass or a mocking library can replace them without a database.
        /// </summary>
        public virtual DbSet<ApplicationPages> ApplicationPages { get; set; }
        public virtual DbSet<BaseInfoGoods> BaseInfoGoods { get; set; }
        public virtual DbSet<CarCategories> CarCategories { get; set; }
        public virtual DbSet<CarryInformations> CarryInformations { get; set; }
        public virtual DbSet<CarryInTypes> CarryInTypes { get; set; }
        public virtual DbSet<CarryTypes> CarryTypes { get; set; }
        /// <summary>
        /// Any set here with no HasKey line in Configure depends on EF finding a property named Id
        /// or &lt;ClassName&gt;Id. A type with neither makes model building throw on the first use
        /// of any context, not only when that set is queried.
        /// </summary>
        public virtual DbSet<CartableDriversFullDetails> CartableDriversFullDetails { get; set; }
        public virtual DbSet<CartableDriversVehiclesDetails> CartableDriversVehiclesDetails { get; set; }
        public virtual DbSet<CartableVehiclesFullDetails> CartableVehiclesFullDetails { get; set; }
        public virtual DbSet<CenterWeighing> CenterWeighing { get; set; }
        public virtual DbSet<CheckOperatorVehicles> CheckOperatorVehicles { get; set; }
        public virtual DbSet<Companies> Companies { get; set; }
        public virtual DbSet<CompanyActivityTypes> CompanyActivityTypes { get; set; }
        public virtual DbSet<CompanyEduFileAttachments> CompanyEduFileAttachments { get; set; }
        public virtual DbSet<CompanyGrades> CompanyGrades { get; set; }
        public virtual DbSet<CompanyLicensing> CompanyLicensing { get; set; }
        public virtual DbSet<CompanyVehicles> CompanyVehicles { get; set; }
        public virtual DbSet<DeActiveUsers> DeActiveUsers { get; set; }
        public virtual DbSet<DeActiveVehicles> DeActiveVehicles { get; set; }
        public virtual DbSet<DevelopRequests> DevelopRequests { get; set; }
        public virtual DbSet<DevelopTypes> DevelopTypes { get; set; }
        public virtual DbSet<DriverLicensing> DriverLicensing { get; set; }
        public virtual DbSet<DriverLicensingFleetTypes> DriverLicensingFleetTypes { get; set; }
        public virtual DbSet<DriverLicensingRequestFleetTypes> DriverLicensingRequestFleetTypes { get; set; }
        public virtual DbSet<DriverRequestLicense> DriverRequestLicense { get; set; }
        public virtual DbSet<Drivers> Drivers { get; set; }
        public virtual DbSet<DrivingLicenseValidationPeriods> DrivingLicenseValidationPeriods { get; set; }
        public virtual DbSet<EducationDegrees> EducationDegrees { get; set; }
        public virtual DbSet<EngineTypes> EngineTypes { get; set; }
        public virtual DbSet<ExitPublicPlate> ExitPublicPlate { get; set; }
        public virtual DbSet<Faqs> Faqs { get; set; }
        public virtual DbSet<FileAttachments> FileAttachments { get; set; }
        public virtual DbSet<FleetOwnershipTypes> FleetOwnershipTypes { get; set; }
        public virtual DbSet<FleetTypes> FleetTypes { get; set; }
        public virtual DbSet<FuelTypes> FuelTypes { get; set; }
        public virtual DbSet<GeoLocations> GeoLocations { get; set; }
        public virtual DbSet<InsuranceCompanies> InsuranceCompanies { get; set; }
        public virtual DbSet<InsuranceOrganizations> InsuranceOrganizations { get; set; }
        public virtual DbSet<Letters> Letters { get; set; }
        public virtual DbSet<LicensePeriods> LicensePeriods { get; set; }
        public virtual DbSet<LicenseStatusesUserAccess> LicenseStatusesUserAccess { get; set; }
        public virtual DbSet<Licensing> Licensing { get; set; }
        public virtual DbSet<LicensingStatuses> LicensingStatuses { get; set; }
        public virtual DbSet<MessageTemplates> MessageTemplates { get; set; }
        public virtual DbSet<MotorcycleFacilities> MotorcycleFacilities { get; set; }
        public virtual DbSet<MotorcycleFacilitiesRequests> MotorcycleFacilitiesRequests { get; set; }
        public virtual DbSet<MotorcycleLicensing> MotorcycleLicensing { get; set; }
        public virtual DbSet<Motorcycles> Motorcycles { get; set; }
        public virtual DbSet<MotorcycleUsages> MotorcycleUsages { get; set; }
        public virtual DbSet<Nationalities> Nationalities { get; set; }
        public virtual DbSet<Notifications> Notifications { get; set; }
        public virtual DbSet<OverloadCarUsage> OverloadCarUsage { get; set; }
        public virtual DbSet<OverloadInvoice> OverloadInvoice { get; set; }
        public virtual DbSet<OverloadInvoiceItems> OverloadInvoiceItems { get; set; }
        public virtual DbSet<OverloadLoss> OverloadLoss { get; set; }
        public virtual DbSet<OverloadPassways> OverloadPassways { get; set; }
        public virtual DbSet<OverLoads> OverLoads { get; set; }
        public virtual DbSet<PhysicalConditions> PhysicalConditions { get; set; }
        public virtual DbSet<PosTransactions> PosTransactions { get; set; }
        public virtual DbSet<Products> Products { get; set; }
        public virtual DbSet<ProductsPeriods> ProductsPeriods { get; set; }
        public virtual DbSet<ProductTypes> ProductTypes { get; set; }
        public virtual DbSet<Province> Province { get; set; }
        public virtual DbSet<ProvinceCities> ProvinceCities { get; set; }
        public virtual DbSet<Regions> Regions { get; set; }
        public virtual DbSet<RejectedLicensing> RejectedLicensing { get; set; }
        public virtual DbSet<RequestTypes> RequestTypes { get; set; }
        public virtual DbSet<SabtAhval> SabtAhval { get; set; }
        public virtual DbSet<SabtSherkatha> SabtSherkatha { get; set; }
        public virtual DbSet<SacrificialStatuses> SacrificialStatuses { get; set; }
        public virtual DbSet<SecurityGroups> SecurityGroups { get; set; }
        public virtual DbSet<SecurityGroupsPages> SecurityGroupsPages { get; set; }
        public virtual DbSet<SelfInsuranceTypes> SelfInsuranceTypes { get; set; }
        public virtual DbSet<SentMessages> SentMessages { get; set; }
        public virtual DbSet<Monitoring> Monitoring { get; set; }
        public virtual DbSet<ServiceManagerLogs> ServiceManagerLogs { get; set; }
        public virtual DbSet<Settings> Settings { get; set; }
        public virtual DbSet<Shahkar> Shahkar { get; set; }
        public virtual DbSet<SoldierShipStatuses> SoldierShipStatuses { get; set; }
        public virtual DbSet<SubSystems> SubSystems { get; set; }
        public virtual DbSet<SwaggerGroups> SwaggerGroups { get; set; }
        public virtual DbSet<SwaggerUserGroups> SwaggerUserGroups { get; set; }
        public virtual DbSet<SwaggerUserIPsAccess> SwaggerUserIPsAccess { get; set; }
        public virtual DbSet<Tickets> Tickets { get; set; }
        public virtual DbSet<Tokens> Tokens { get; set; }
        public virtual DbSet<TrafficLicensePeriods> TrafficLicensePeriods { get; set; }
        public virtual DbSet<TrafficLicenses> TrafficLicenses { get; set; }
        public virtual DbSet<TrafficLogs> TrafficLogs { get; set; }
        public virtual DbSet<Transactions> Transactions { get; set; }
        public virtual DbSet<TransferPlateRequests> TransferPlateRequests { get; set; }
        public virtual DbSet<TrolleyPersons> TrolleyPersons { get; set; }
        public virtual DbSet<TrolleyRegions> TrolleyRegions { get; set; }
        public virtual DbSet<UserPermissionPages> UserPermissionPages { get; set; }
        public virtual DbSet<Users> Users { get; set; }
        public virtual DbSet<UsersSecurityGroup> UsersSecurityGroup { get; set; }
        public virtual DbSet<UserWorkPlaces> UserWorkPlaces { get; set; }
        public virtual DbSet<UtcmsCancelReasons> UtcmsCancelReasons { get; set; }
        public virtual DbSet<UtcmsCarUsages> UtcmsCarUsages { get; set; }
        public virtual DbSet<UtcmsImportedDriverLicenses> UtcmsImportedDriverLicenses { get; set; }
        public virtual DbSet<UtcmsImportedLicenses> UtcmsImportedLicenses { get; set; }
        public virtual DbSet<ValidMotorcyclePurchaseFacilities> ValidMotorcyclePurchaseFacilities { get; set; }
        public virtual DbSet<VehicleClasses> VehicleClasses { get; set; }
        public virtual DbSet<VehicleClassTypes> VehicleClassTypes { get; set; }
        public virtual DbSet<VehicleDrivers> VehicleDrivers { get; set; }
        public virtual DbSet<VehicleRequestLicense> VehicleRequestLicense { get; set; }
        public virtual DbSet<VehicleRequestsCompany> VehicleRequestsCompany { get; set; }
        public virtual DbSet<Vehicles> Vehicles { get; set; }
        public virtual DbSet<VehicleState> VehicleState { get; set; }
        public virtual DbSet<VehiclesTracking> VehiclesTracking { get; set; }
        public virtual DbSet<VersionSettings> VersionSettings { get; set; }
        public virtual DbSet<VoucherGoods> VoucherGoods { get; set; }
        public virtual DbSet<VoucherInformations> VoucherInformations { get; set; }
        public virtual DbSet<VoucherPacking> VoucherPacking { get; set; }
        public virtual DbSet<VoucherPasswayToRegion> VoucherPasswayToRegion { get; set; }
        public virtual DbSet<VoucherRecivers> VoucherRecivers { get; set; }
        public virtual DbSet<VoucherTimes> VoucherTimes { get; set; }
        public virtual DbSet<VoucherWeight> VoucherWeight { get; set; }
        /// <summary>
        /// The vw* sets are mapped and queried exactly like tables. The keys Configure gives them
        /// drive EF's identity map: rows that share a key value within one tracking context come
        /// back as one object, so each chosen key must really be unique per row.
        /// </summary>
        public virtual DbSet<vwApplicationPagesTagGroups> vwApplicationPagesTagGroups { get; set; }
        public virtual DbSet<vwCartableVehiclesFullDetails> vwCartableVehiclesFullDetails { get; set; }
        public virtual DbSet<vwCheckOperatorVehiclesList> vwCheckOperatorVehiclesList { get; set; }
        public virtual DbSet<vwCompanyLicensing> vwCompanyLicensing { get; set; }
        public virtual DbSet<vwCompanyLicensingEvents> vwCompanyLicensingEvents { get; set; }
        public virtual DbSet<vwCompanyVehiclesAccessIds> vwCompanyVehiclesAccessIds { get; set; }
        public virtual DbSet<vwDashReportCountVehicleVouchersInDate> vwDashReportCountVehicleVouchersInDate { get; set; }
        public virtual DbSet<vwDashReportCountVehicleVouchersInMonth> vwDashReportCountVehicleVouchersInMonth { get; set; }
        public virtual DbSet<vwDashReportCountVehicleVouchersInYear> vwDashReportCountVehicleVouchersInYear { get; set; }
        public virtual DbSet<vwDashReportCountVouchersInDate> vwDashReportCountVouchersInDate { get; set; }
        public virtual DbSet<vwDashReportCountVouchersInMonth> vwDashReportCountVouchersInMonth { get; set; }
        public virtual DbSet<vwDashReportOfficeActivityInDate> vwDashReportOfficeActivityInDate { get; set; }
        public virtual DbSet<vwIncome> vwIncome { get; set; }
        public virtual DbSet<vwTrafficLicenseCountByProductTypes> vwTrafficLicenseCountByProductTypes { get; set; }
        public virtual DbSet<vwTrafficLicenseCountByProductTypesAndUsers> vwTrafficLicenseCountByProductTypesAndUsers { get; set; }
        public virtual DbSet<vwDeActiveVehicles> vwDeActiveVehicles { get; set; }
        public virtual DbSet<vwDriverLicensing> vwDriverLicensing { get; set; }
        public virtual DbSet<vwDriverLicensingList> vwDriverLicensingList { get; set; }
        public virtual DbSet<vwDriverLicensingWithConstTables> vwDriverLicensingWithConstTables { get; set; }
        public virtual DbSet<vwDriverLicensingWithVehiclesCount> vwDriverLicensingWithVehiclesCount { get; set; }
        public virtual DbSet<vwDriverVehiclesAccessIds> vwDriverVehiclesAccessIds { get; set; }
        public virtual DbSet<vwElrarelWhiteList> vwElrarelWhiteList { get; set; }
        public virtual DbSet<vwGeoLocations> vwGeoLocations { get; set; }
        public virtual DbSet<vwLicensing> vwLicensing { get; set; }
        public virtual DbSet<vwLicensingFleetResult> vwLicensingFleetResult { get; set; }
        public virtual DbSet<vwLicensingList> vwLicensingList { get; set; }
        public virtual DbSet<vwLicensingStatusesUserAccess> vwLicensingStatusesUserAccess { get; set; }
        public virtual DbSet<vwOverLoad> vwOverLoad { get; set; }
        public virtual DbSet<vwOverLoadSimple> vwOverLoadSimple { get; set; }
        public virtual DbSet<vwProductDetails> vwProductDetails { get; set; }
        public virtual DbSet<vwProvinceCities> vwProvinceCities { get; set; }
        public virtual DbSet<vwSecurityGroupsPages> vwSecurityGroupsPages { get; set; }
        public virtual DbSet<vwSelectedGoodsInVoucher> vwSelectedGoodsInVoucher { get; set; }
        public virtual DbSet<vwSentMessages> vwSentMessages { get; set; }
        public virtual DbSet<vwSwaggerUserGroups> vwSwaggerUserGroups { get; set; }
        public virtual DbSet<vwTickets> vwTickets { get; set; }
        public virtual DbSet<vwTrafficLicense> vwTrafficLicense { get; set; }
        public virtual DbSet<vwTrafficLicensingEvents> vwTrafficLicensingEvents { get; set; }
        public virtual DbSet<vwTransactions> vwTransactions { get; set; }
        public virtual DbSet<vwTrolleyPersons> vwTrolleyPersons { get; set; }
        public virtual DbSet<vwUserPermissionsPages> vwUserPermissionsPages { get; set; }
        public virtual DbSet<vwUsers> vwUsers { get; set; }
        public virtual DbSet<vwVehicleDrivers> vwVehicleDrivers { get; set; }
        public virtual DbSet<vwVehicles> vwVehicles { get; set; }
        public virtual DbSet<vwVehiclesCompaniesDrivers> vwVehiclesCompaniesDrivers { get; set; }
        public virtual DbSet<vwVehicleState> vwVehicleState { get; set; }
        public virtual DbSet<vwVehicleState_Deleted> vwVehicleState_Deleted { get; set; }
        public virtual DbSet<vwVehiclesTracking> vwVehiclesTracking { get; set; }
        public virtual DbSet<vwVoucherInformations> vwVoucherInformations { get; set; }
        public virtual DbSet<vwVoucherInformationsSimple> vwVoucherInformationsSimple { get; set; }
        public virtual DbSet<vwVoucherInformationsSimpleGrids> vwVoucherInformationsSimpleGrids { get; set; }
        public virtual DbSet<vwWhiteListExceptionVehiclesList> vwWhiteListExceptionVehiclesList { get; set; }
        public virtual DbSet<Wallets> Wallets { get; set; }
        public virtual DbSet<WeighbridgeCarryTypes> WeighbridgeCarryTypes { get; set; }
        public virtual DbSet<Weighbridges> Weighbridges { get; set; }
        public virtual DbSet<WhiteListExceptionCommands> WhiteListExceptionCommands { get; set; }
        public virtual DbSet<WhiteListExceptionVehicles> WhiteListExceptionVehicles { get; set; }
        public virtual DbSet<WorkFlowEvents> WorkFlowEvents { get; set; }
        public virtual DbSet<WorkflowStates> WorkflowStates { get; set; }
        public virtual DbSet<WorkPlaces> WorkPlaces { get; set; }

        /// <summary>
        /// EF6 runs this once per context type and caches the model for the life of the process.
        /// Edits to Configure therefore take effect only after a restart, and nothing held by one
        /// instance can make its model differ from another's.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Because the same static method runs here and in tests, the model the application
            // uses and the one tests build from a bare DbModelBuilder cannot drift apart.
            Configure(modelBuilder);
        }

        /// <summary>
        /// The whole model configuration; internal so that tests can build the model offline.
        /// </summary>
        internal static void Configure(DbModelBuilder modelBuilder)
        {
            // The database-first model used the table names as they are (singular and plural mixed).
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Keys. Entities whose key EF finds by convention ("Id" or "<ClassName>Id") are not listed.
            // Views (vw*) have no key in the database: the key is the column (or columns) that is
            // unique per row and not nullable.
            modelBuilder.Entity<ApplicationPages>().HasKey(e => e.ApplicationPageId);
            // For a single integer key set this way, EF's convention marks the column as generated
            // by the database. On insert, the value the code puts in the key property is not sent,
            // and the new id is read back into the entity by SaveChanges.
            modelBuilder.Entity<CarCategories>().HasKey(e => e.CarCategoryId);
            modelBuilder.Entity<CarryInformations>().HasKey(e => e.CarryInformationId);
            modelBuilder.Entity<CarryInTypes>().HasKey(e => e.CarryInTypeId);
            // CarryTimes has no DbSet on the context. Calling Entity<T>() here is enough to add it
            // to the model, and the two CarryInformations associations below need it as their
            // principal. It is then reached through Set<CarryTimes>() or those navigations.
            modelBuilder.Entity<CarryTimes>().HasKey(e => e.CarryTimeId);
            modelBuilder.Entity<CarryTypes>().HasKey(e => e.CarryTypeId);
            // The builder only records configuration and builds the model afterwards, so this
            // call's place among the key lines doesn't change the result. Order matters only when
            // two calls set the same thing for one type; then the later one wins.
            ConfigureTerminals(modelBuilder);
            modelBuilder.Entity<Companies>().HasKey(e => e.CompanyId);
            modelBuilder.Entity<CompanyActivityTypes>().HasKey(e => e.CompanyActivityTypeId);
            // The key is CompanyManagerId, so EF treats each manager id as exactly one row.
            // Find(managerId) returns a single entity, and query rows carrying the same manager id
            // resolve to that one tracked object.
            modelBuilder.Entity<CompanyEduFileAttachments>().HasKey(e => e.CompanyManagerId);
            modelBuilder.Entity<CompanyGrades>().HasKey(e => e.CompanyGradeId);
            modelBuilder.Entity<CompanyVehicles>().HasKey(e => e.CompanyVehicleId);
            modelBuilder.Entity<DeActiveUsers>().HasKey(e => e.DeActiveUserId);
            modelBuilder.Entity<DeActiveVehicles>().HasKey(e => e.DeActiveVehicleId);
            // DevelopRequests and VehicleRequestsCompany both name their key RequestId. Keys are
            // scoped to their entity type, so equal values in the two tables never collide in the
            // context.
            modelBuilder.Entity<DevelopRequests>().HasKey(e => e.RequestId);
            modelBuilder.Entity<DevelopStates>().HasKey(e => e.DevelopStateId);
            modelBuilder.Entity<DevelopSubRequests>().HasKey(e => e.SubRequestId);
            modelBuilder.Entity<DevelopTypes>().HasKey(e => e.DevelopTypeId);
            modelBuilder.Entity<DriverLicensing>().HasKey(e => e.DriverLicenseId);
            modelBuilder.Entity<DriverLicensingFleetTypes>().HasKey(e => e.DriverLicensingFleetTypeId);
            // DriverRequestLicense and VehicleRequestLicense are keyed by their Utcms request ids.
            // Neither name is Id or <ClassName>Id, so the convention would not find them and these
            // lines are required.
            modelBuilder.Entity<DriverRequestLicense>().HasKey(e => e.UtcmsDriverRequestId);
            modelBuilder.Entity<Drivers>().HasKey(e => e.DriverId);
            modelBuilder.Entity<DrivingLicenseValidationPeriods>().HasKey(e => e.DrivingLicenseValidationPeriodId);
            modelBuilder.Entity<EducationDegrees>().HasKey(e => e.EducationDegreeId);
            modelBuilder.Entity<EngineTypes>().HasKey(e => e.EngineTypeId);
            modelBuilder.Entity<Faqs>().HasKey(e => e.FaqId);
            modelBuilder.Entity<FileAttachments>().HasKey(e => e.FileAttachmentId);
            modelBuilder.Entity<FleetOwnershipTypes>().HasKey(e => e.FleetOwnershipTypeId);
            modelBuilder.Entity<FleetTypes>().HasKey(e => e.FleetTypeId);
            modelBuilder.Entity<FuelTypes>().HasKey(e => e.FuelTypeId);
            modelBuilder.Entity<GeoBookMarks>().HasKey(e => e.BookMarkId);
            modelBuilder.Entity<GeoLocationCategories>().HasKey(e => e.LocationCategoryId);
            modelBuilder.Entity<GeoLocations>().HasKey(e => e.LocationId);
            modelBuilder.Entity<GeoLocationSearches>().HasKey(e => e.id);
            modelBuilder.Entity<GeoLocationTypes>().HasKey(e => e.LocationTypeId);
            modelBuilder.Entity<GeoNeighbourhoods>().HasKey(e => e.LocationNeighbourhoodId);
            modelBuilder.Entity<GeoProviders>().HasKey(e => e.GeoProviderId);
            modelBuilder.Entity<GeoRegions>().HasKey(e => e.LocationRegionId);
            modelBuilder.Entity<GeoSearches>().HasKey(e => e.SearchId);
            modelBuilder.Entity<InsuranceCompanies>().HasKey(e => e.InsuranceCompanyId);
            modelBuilder.Entity<InsuranceOrganizations>().HasKey(e => e.InsuranceOrganizationId);
            modelBuilder.Entity<Letters>().HasKey(e => e.LetterId);
            modelBuilder.Entity<LicensingStatuses>().HasKey(e => e.LsId);
            modelBuilder.Entity<MessageTemplates>().HasKey(e => e.TemplateId);
            modelBuilder.Entity<MotorcycleFacilitiesRequests>().HasKey(e => e.MotorcycleFacilitiesRequestId);
            modelBuilder.Entity<Motorcycles>().HasKey(e => e.MotorcycleID);
            modelBuilder.Entity<MotorcycleUsages>().HasKey(e => e.MotorcycleUsageId);
            modelBuilder.Entity<Nationalities>().HasKey(e => e.NationalityId);
            modelBuilder.Entity<Notifications>().HasKey(e => e.NotificationId);
            modelBuilder.Entity<OverloadCarUsage>().HasKey(e => e.UsageId);
            modelBuilder.Entity<OverloadInvoiceItems>().HasKey(e => e.OverloadInvoiceItemId);
            modelBuilder.Entity<OverloadPassways>().HasKey(e => e.PasswayId);
            modelBuilder.Entity<OverLoads>().HasKey(e => e.OverloadId);
            modelBuilder.Entity<PhysicalConditions>().HasKey(e => e.PhysicalConditionId);
            modelBuilder.Entity<Products>().HasKey(e => e.ProductId);
            modelBuilder.Entity<ProductsPeriods>().HasKey(e => e.PeriodId);
            modelBuilder.Entity<ProductTypes>().HasKey(e => e.ProductTypeId);
            modelBuilder.Entity<ProvinceCities>().HasKey(e => e.CityId);
            modelBuilder.Entity<Regions>().HasKey(e => e.RegionId);
            modelBuilder.Entity<RejectedLicensing>().HasKey(e => e.ErrorId);
            modelBuilder.Entity<RequestTypes>().HasKey(e => e.RequestTypeId);
            modelBuilder.Entity<SacrificialStatuses>().HasKey(e => e.SacrificialStatusId);
            modelBuilder.Entity<SecurityGroups>().HasKey(e => e.SecurityGroupId);
            modelBuilder.Entity<SecurityGroupsPages>().HasKey(e => e.GroupPermissionId);
            modelBuilder.Entity<SelfInsuranceTypes>().HasKey(e => e.SelfInsuranceTypeId);
            modelBuilder.Entity<SentMessages>().HasKey(e => e.SentMessageId);
            modelBuilder.Entity<Settings>().HasKey(e => e.SettingId);
            modelBuilder.Entity<SoldierShipStatuses>().HasKey(e => e.SoldiershipStatusId);
            modelBuilder.Entity<StoreRooms>().HasKey(e => e.StoreRoomId);
            modelBuilder.Entity<SubSystems>().HasKey(e => e.SubSystemId);
            modelBuilder.Entity<SwaggerGroups>().HasKey(e => e.SwaggerGroupId);
            modelBuilder.Entity<SwaggerUserGroups>().HasKey(e => e.SwaggerUserGroupId);
            // TCompanies, TCompanyTerminals, TCompanyVehicles, TCompanyVehicleTerminals and
            // Terminals have no DbSet either; these lines key them. The link between
            // TCompanyVehicleTerminals and TCompanyVehicles is set further down.
            modelBuilder.Entity<TCompanies>().HasKey(e => e.TCompanyId);
            modelBuilder.Entity<TCompanyTerminals>().HasKey(e => e.TCompanyTerminalId);
            modelBuilder.Entity<TCompanyVehicles>().HasKey(e => e.TCompanyVehicleId);
            modelBuilder.Entity<TCompanyVehicleTerminals>().HasKey(e => e.TCompanyVehicleTerminalId);
            modelBuilder.Entity<Terminals>().HasKey(e => e.TerminalId);
            modelBuilder.Entity<Tickets>().HasKey(e => e.TicketId);
            modelBuilder.Entity<Tokens>().HasKey(e => e.TokenId);
            modelBuilder.Entity<TrafficLicensePeriods>().HasKey(e => e.TrafficLicensePeriodId);
            modelBuilder.Entity<TrafficLicenses>().HasKey(e => e.TrafficLicenseId);
            modelBuilder.Entity<TrafficLogs>().HasKey(e => e.TrafficId);
            modelBuilder.Entity<Transactions>().HasKey(e => e.TransactionId);
            modelBuilder.Entity<TransferPlateRequests>().HasKey(e => e.TransferPlateRequestId);
            modelBuilder.Entity<TrolleyPersons>().HasKey(e => e.TrolleyPersonId);
            modelBuilder.Entity<TrolleyRegions>().HasKey(e => e.TrolleyRegionId);
            modelBuilder.Entity<UserPermissionPages>().HasKey(e => e.UserPermissionId);
            modelBuilder.Entity<Users>().HasKey(e => e.UserId);
            modelBuilder.Entity<UsersSecurityGroup>().HasKey(e => e.SecurityGroupUsersPermissionId);
            modelBuilder.Entity<UserWorkPlaces>().HasKey(e => e.UserWorkPlaceId);
            modelBuilder.Entity<VehicleClasses>().HasKey(e => e.VehicleClassId);
            modelBuilder.Entity<VehicleClassTypes>().HasKey(e => e.VehicleClassTypeId);
            modelBuilder.Entity<VehicleDrivers>().HasKey(e => e.VehicleDriverId);
            modelBuilder.Entity<VehicleRequestLicense>().HasKey(e => e.UtcmsVehicleRequestLicenseId);
            modelBuilder.Entity<VehicleRequestsCompany>().HasKey(e => e.RequestId);
            modelBuilder.Entity<Vehicles>().HasKey(e => e.VehicleId);
            modelBuilder.Entity<VersionSettings>().HasKey(e => e.VersionSettingId);
            modelBuilder.Entity<VoucherGoods>().HasKey(e => e.VoucherGoodId);
            modelBuilder.Entity<VoucherInformations>().HasKey(e => e.VoucherInformationId);
            modelBuilder.Entity<VoucherPasswayToRegion>().HasKey(e => e.PasswayToRegionId);
            modelBuilder.Entity<VoucherRecivers>().HasKey(e => e.VoucherReciverId);
            modelBuilder.Entity<VoucherTimes>().HasKey(e => e.VoucherTimeId);
            modelBuilder.Entity<vwCompanyLicensing>().HasKey(e => e.CompanyLicensingId);
            modelBuilder.Entity<vwCompanyLicensingEvents>().HasKey(e => e.EventId);
            // For a composite key, the member order of the anonymous type is the order Find
            // expects, as in Set<vwCompanyVehiclesAccessIds>().Find(companyId, vehicleId). Each
            // company and vehicle pair is then one entity.
            modelBuilder.Entity<vwCompanyVehiclesAccessIds>().HasKey(e => new { e.CompanyId, e.VehicleId });
            // One row per VoucherDate: a query spanning 30 days gives at most 30 entities, and a
            // second row with an already-seen date would read back as the first.
            modelBuilder.Entity<vwDashReportCountVehicleVouchersInDate>().HasKey(e => e.VoucherDate);
            // The month is unique only together with its year. Keying on RegYear alone would fold
            // the twelve months of a year into one entity, showing January's counts twelve times.
            modelBuilder.Entity<vwDashReportCountVehicleVouchersInMonth>().HasKey(e => new { e.RegYear, e.RegMonth });
            modelBuilder.Entity<vwDashReportCountVehicleVouchersInYear>().HasKey(e => e.RegYear);
            modelBuilder.Entity<vwDashReportCountVouchersInDate>().HasKey(e => e.VoucherDate);
            modelBuilder.Entity<vwDashReportCountVouchersInMonth>().HasKey(e => new { e.RegYear, e.RegMonth });
            // The office user name and the date together form the key, so each office has one
            // entity per ElrarelCreateDate.
            modelBuilder.Entity<vwDashReportOfficeActivityInDate>().HasKey(e => new { e.RequestedBy_OfficeUsername, e.ElrarelCreateDate });
            modelBuilder.Entity<vwIncome>().HasKey(e => e.Date);
            // The key is a row number, which is unique only within one query's numbering. If a
            // context has already tracked RowNum 1 from one query, a second, differently filtered
            // query gets that same object for its own row 1, with the first query's values.
            modelBuilder.Entity<vwTrafficLicenseCountByProductTypes>().HasKey(e => e.RowNum);
            modelBuilder.Entity<vwTrafficLicenseCountByProductTypesAndUsers>().HasKey(e => e.RowNum);
            modelBuilder.Entity<vwDeActiveVehicles>().HasKey(e => e.DeActiveVehicleId);
            modelBuilder.Entity<vwDriverLicensing>().HasKey(e => e.DriverLicenseId);
            modelBuilder.Entity<vwDriverLicensingList>().HasKey(e => e.DriverLicenseId);
            modelBuilder.Entity<vwDriverLicensingWithConstTables>().HasKey(e => e.DriverLicenseId);
            modelBuilder.Entity<vwDriverLicensingWithVehiclesCount>().HasKey(e => e.DriverLicenseId);
            modelBuilder.Entity<vwDriverVehiclesAccessIds>().HasKey(e => new { e.DriverId, e.VehicleId });
            modelBuilder.Entity<vwElrarelWhiteList>().HasKey(e => e.WhiteListId);
            modelBuilder.Entity<vwGeoLocations>().HasKey(e => e.LocationId);
            modelBuilder.Entity<vwLicensing>().HasKey(e => e.LicensingId);
            // The key is FleetResult itself, so each distinct value is one entity, and two rows
            // with equal FleetResult resolve to one object even when their other columns differ.
            modelBuilder.Entity<vwLicensingFleetResult>().HasKey(e => e.FleetResult);
            modelBuilder.Entity<vwLicensingList>().HasKey(e => e.LicensingId);
            modelBuilder.Entity<vwLicensingStatusesUserAccess>().HasKey(e => e.LicenseStatusesUserAccessId);
            modelBuilder.Entity<vwOverLoad>().HasKey(e => e.OverloadInvoiceId);
            modelBuilder.Entity<vwOverLoadSimple>().HasKey(e => e.OverloadInvoiceId);
            modelBuilder.Entity<vwProductDetails>().HasKey(e => e.ProductId);
            // A city code is unique only inside its province here, so ProvinceId is part of the
            // key, and Find takes (provinceId, cityIranCode) in that order.
            modelBuilder.Entity<vwProvinceCities>().HasKey(e => new { e.ProvinceId, e.CityIranCode });
            modelBuilder.Entity<vwSecurityGroupsPages>().HasKey(e => e.GroupPermissionId);
            modelBuilder.Entity<vwSelectedGoodsInVoucher>().HasKey(e => e.VoucherInGoodsId);
            // The key is the send time plus the mobile number. Two messages to one number stamped
            // with the same SentDateTime would materialize as one row repeated.
            modelBuilder.Entity<vwSentMessages>().HasKey(e => new { e.SentDateTime, e.MobileNumber });
            modelBuilder.Entity<vwSwaggerUserGroups>().HasKey(e => new { e.SwaggerGroupId, e.UserId });
            modelBuilder.Entity<vwTickets>().HasKey(e => e.TicketId);
            modelBuilder.Entity<vwTrafficLicense>().HasKey(e => e.TrafficLicenseId);
            modelBuilder.Entity<vwTrafficLicensingEvents>().HasKey(e => e.EventId);
            modelBuilder.Entity<vwTransactions>().HasKey(e => e.TransactionId);
            modelBuilder.Entity<vwTrolleyPersons>().HasKey(e => e.TrolleyPersonId);
            modelBuilder.Entity<vwUserPermissionsPages>().HasKey(e => e.UserPermissionId);
            modelBuilder.Entity<vwUsers>().HasKey(e => e.UserId);
            modelBuilder.Entity<vwVehicleDrivers>().HasKey(e => e.VehicleDriverId);
            modelBuilder.Entity<vwVehicles>().HasKey(e => e.VehicleId);
            modelBuilder.Entity<vwVehiclesCompaniesDrivers>().HasKey(e => e.VehicleId);
            // The three-part key lets one vehicle hold the same state at several times; Find needs
            // (vehicleId, stateId, createDate) in that order.
            modelBuilder.Entity<vwVehicleState>().HasKey(e => new { e.VehicleId, e.StateId, e.CreateDate });
            modelBuilder.Entity<vwVehicleState_Deleted>().HasKey(e => new { e.VehicleId, e.StateId, e.CreateDate });
            modelBuilder.Entity<vwVehiclesTracking>().HasKey(e => e.VehiclesTrackingId);
            modelBuilder.Entity<vwVoucherInformations>().HasKey(e => e.VoucherInformationId);
            modelBuilder.Entity<vwVoucherInformationsSimple>().HasKey(e => e.VoucherInformationId);
            modelBuilder.Entity<vwVoucherInformationsSimpleGrids>().HasKey(e => e.VoucherInformationId);
            modelBuilder.Entity<vwWhiteListExceptionVehiclesList>().HasKey(e => e.WhiteListExceptionVehicleId);
            modelBuilder.Entity<Wallets>().HasKey(e => e.WalletId);
            modelBuilder.Entity<WeighbridgeCarryTypes>().HasKey(e => e.WeighbridgeCarryTypeId);
            modelBuilder.Entity<Weighbridges>().HasKey(e => e.WeighbridgeId);
            modelBuilder.Entity<WhiteListExceptionCommands>().HasKey(e => e.WhiteListExceptionId);
            modelBuilder.Entity<WhiteListExceptionVehicles>().HasKey(e => e.WhiteListExceptionVehicleId);
            modelBuilder.Entity<WorkFlowEvents>().HasKey(e => e.EventId);
            modelBuilder.Entity<WorkflowStates>().HasKey(e => e.WorkflowStateId);
            modelBuilder.Entity<WorkPlaces>().HasKey(e => e.WorkPlaceId);

            // Schema: UssdServices queries voucher.VoucherInformations; every other table is in dbo.
            modelBuilder.Entity<VoucherInformations>().ToTable("VoucherInformations", "voucher");

            // TCompanyVehicleTerminals holds the foreign key TCompanyVehicleId, so a company vehicle can
            // have many terminal rows: map that side and leave the single reference on TCompanyVehicles
            // (which EF would read as an ambiguous 1:1) out of the model.
            modelBuilder.Entity<TCompanyVehicleTerminals>()
                .HasOptional(e => e.TCompanyVehicles)
                .WithMany()
                .HasForeignKey(e => e.TCompanyVehicleId);
            // With this navigation ignored, TCompanyVehicles carries no property for its terminal
            // rows. They are read by querying TCompanyVehicleTerminals on TCompanyVehicleId, or
            // followed from a terminal row back through its TCompanyVehicles reference.
            // HasOptional above allows a terminal row with a null TCompanyVehicleId, whose
            // reference is then null.
            modelBuilder.Entity<TCompanyVehicles>().Ignore(e => e.TCompanyVehicleTerminals);

            // Foreign keys that EF cannot find by name (it would invent columns such as Regions_RegionId).
            // The database-first names number a second association to the same table with a "1".
            modelBuilder.Entity<CarryInformations>()
                .HasRequired(e => e.CarryTimes)
                .WithMany(e => e.CarryInformations)
                .HasForeignKey(e => e.StartCarryTime);
            // The end time is a second required association to CarryTimes. Pairing it with its own
            // collection, CarryInformations1, keeps EF from merging it with the start association.
            // A CarryTimes entity thus lists the rows that start at it in CarryInformations and
            // the rows that end at it in CarryInformations1.
            modelBuilder.Entity<CarryInformations>()
                .HasRequired(e => e.CarryTimes1)
                .WithMany(e => e.CarryInformations1)
                .HasForeignKey(e => e.EndCarryTime);
            // Only the start region is mapped, so Regions.CarryInformations holds the rows whose
            // StartRegionId matches. Because the association is required, EF's one-to-many
            // cascade-delete convention applies: removing a tracked Regions entity also marks as
            // deleted the CarryInformations rows the context has loaded for it.
            modelBuilder.Entity<CarryInformations>()
                .HasRequired(e => e.Regions)
                .WithMany(e => e.CarryInformations)
                .HasForeignKey(e => e.StartRegionId);
            // Optional, so SearchId may be null: such a GeoCacheUserSearches row has no
            // GeoLocationSearches parent, and its navigation stays null. This type has no DbSet or
            // HasKey line; configuring the relationship brings it into the model, and its key
            // comes by convention.
            modelBuilder.Entity<GeoCacheUserSearches>()
                .HasOptional(e => e.GeoLocationSearches)
                .WithMany(e => e.GeoCacheUserSearches)
                .HasForeignKey(e => e.SearchId);
        }

        #region Function imports (stored procedures)

        /// <summary>
        /// SqlQuery maps each result column to the property of the same name on the result type and
        /// never tracks the objects. ToList runs the procedure once, here. Left unread, the raw
        /// query would run only on enumeration, and again each time it was enumerated.
        /// </summary>
        public virtual List<spGetSwaggerUserGroups_Result> spGetSwaggerUserGroups(int? userId)
        {
            // The placeholder in the text is bound by name to the SqlParameter, so a null userId
            // reaches the procedure as NULL, not as a missing argument.
            return Database.SqlQuery<spGetSwaggerUserGroups_Result>(
                "exec dbo.spGetSwaggerUserGroups @userId",
                Parameter("@userId", SqlDbType.Int, userId)).ToList();
        }

        /// <summary>
        /// The plate is sent as NVarChar with no size set, so SqlClient sizes the parameter from
        /// each string's length. A null plate or date goes through as NULL, and what the procedure
        /// does with NULL is up to it.
        /// </summary>
        public virtual List<spReport_CountAndPercentageOfVouchersInDate_Result> spReport_CountAndPercentageOfVouchersInDate(DateTime? fromDate, DateTime? toDate, string plate)
        {
            // Arguments after the procedure name are passed by position. The placeholder order in
            // the text must follow the procedure's own parameter list, while the order of the
            // Parameter arguments below does not matter, since they bind to the placeholders by
            // name.
            return Database.SqlQuery<spReport_CountAndPercentageOfVouchersInDate_Result>(
                "exec dbo.spReport_CountAndPercentageOfVouchersInDate @fromDate, @toDate, @plate",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate),
                Parameter("@toDate", SqlDbType.DateTime, toDate),
                Parameter("@plate", SqlDbType.NVarChar, plate)).ToList();
        }

        /// <summary>
        /// SqlDbType.DateTime covers a much narrower range than .NET DateTime and rounds to 1/300
        /// of a second. A default(DateTime) passed as a bound makes the call fail, while null sends
        /// NULL.
        /// </summary>
        public virtual List<spTransactionSummery_Result> spTransactionSummery(DateTime? fromDate, DateTime? toDate)
        {
            // Both bounds are sent as given, so whether a bound is inclusive, and whether a time
            // of day on it counts, is decided inside the procedure.
            return Database.SqlQuery<spTransactionSummery_Result>(
                "exec dbo.spTransactionSummery @fromDate, @toDate",
                Parameter("@fromDate", SqlDbType.DateTime, fromDate),
                Parameter("@toDate", SqlDbType.DateTime, toDate)).ToList();
        }

        /// <summary>
        /// The return value is the count of rows the procedure's statements report as affected. It
        /// is -1 when the procedure sets NOCOUNT ON, so it says nothing about success; failures
        /// surface as a SqlException.
        /// </summary>
        public virtual int spUserInfoUpdateInAllTablesFromAccessUsers(int? userId)
        {
            // ExecuteSqlCommand opens its own transaction when none is active, so changes the
            // procedure made before an error are rolled back with the call. It does not save
            // pending changes tracked by this context; those still wait for SaveChanges.
            return Database.ExecuteSqlCommand(
                "exec dbo.spUserInfoUpdateInAllTablesFromAccessUsers @userId",
                Parameter("@userId", SqlDbType.Int, userId));
        }

        /// <summary>
        /// The three names go as NVarChar sized to each string and amount as a nullable Int, so a
        /// null amount arrives as NULL. The return value is the affected-row count described above,
        /// not an outcome of the transfer.
        /// </summary>
        public virtual int BillingTransferMoneyUserToUser(string fromUserName, string toUserName, string requestByUserName, int? amount)
        {
            // The four placeholders are positional. Since the first three are all strings,
            // swapping two of them in this text would raise no type error and would pass the names
            // in the wrong roles.
            return Database.ExecuteSqlCommand(
                "exec dbo.BillingTransferMoneyUserToUser @fromUserName, @toUserName, @requestByUserName, @amount",
                Parameter("@fromUserName", SqlDbType.NVarChar, fromUserName),
                Parameter("@toUserName", SqlDbType.NVarChar, toUserName),
                Parameter("@requestByUserName", SqlDbType.NVarChar, requestByUserName),
                Parameter("@amount", SqlDbType.Int, amount));
        }

        /// <summary>
        /// Each call gets a new SqlParameter, because one instance can belong to only one parameter
        /// collection; reusing it on a second command throws.
        /// </summary>
        private static SqlParameter Parameter(string name, SqlDbType type, object value)
        {
            // ADO.NET leaves out a parameter whose Value is null, and the procedure then reports
            // it as not supplied unless it declares a default. DBNull.Value sends an explicit NULL
            // instead: spTransactionSummery(null, toDate) runs with @fromDate = NULL.
            return new SqlParameter(name, type) { Value = value ?? DBNull.Value };
        }

        #endregion
    }

    public partial class Settings
    {
        /// <summary>
        /// SettingId values of the Settings table that code reads by name.
        /// </summary>
        public enum SettingEnum
        {
            // No source gives this id: 1..78 and 111..144 belong to other settings (see
            // Elrarel.Web.Share DbSettings), so this is the first id none of them claims.
            ApplicationName = 79,
        }
    }
}
