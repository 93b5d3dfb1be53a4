// Client of UTCMS ManageRequestService (svcutil style). Its endpoint is the system.serviceModel client endpoint
// whose contract is "ManageRequestService.IManageRequestService" (Web.config).
namespace Elrarel.Utcms.ManageRequestService
{
    using System;
    using System.Threading.Tasks;

    // The two operations UTCMS offers that the service reference above was generated without.
    public partial interface IManageRequestService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ReplicateLicense", ReplyAction="http://tempuri.org/IManageRequestService/ReplicateLicenseResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult ReplicateLicense(string username, string password, decimal trackingCode);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/PermitReplicateLicense", ReplyAction="http://tempuri.org/IManageRequestService/PermitReplicateLicenseResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult PermitReplicateLicense(string username, string password, decimal trackingCode);
    }

    // Mono's WCF client does not map Task-returning operations (it sends "<Operation>Async" as the operation
    // wrapper), so each ...Async method runs the synchronous operation of the same contract on a worker thread.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ManageRequestServiceClient : System.ServiceModel.ClientBase<Elrarel.Utcms.ManageRequestService.IManageRequestService>
    {
        public ManageRequestServiceClient()
        {
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LmsLicenceServiceResult> Issue_Extend_License_V2Async(string username, string password, Elrarel.Utcms.ManageRequestService.Extends_Params input)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.Issue_Extend_License_V2(username, password, input));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> Cancel_LicenseAsync(string username, string password, Cancel_Params input)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.Cancel_License(username, password, input));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> FleetImageUpdateAsync(string username, string password, SvcImageUploadParams image, decimal trackingCode, byte imageTypeId)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.FleetImageUpdate(username, password, image, trackingCode, imageTypeId));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ProvinceBMResult> GetAllProvinceListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllProvinceList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.CityBMResult> GetCityListByProvinceIdAsync(string username, string password, int provinceId)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetCityListByProvinceId(username, password, provinceId));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.MunicipalityBMResult> GetMunicipalityListByProvinceIdAsync(string username, string password, int provinceId)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetMunicipalityListByProvinceId(username, password, provinceId));
        }

        public Elrarel.Utcms.ManageRequestService.LMS_RequestLicenseResult GetRequestLicenseList(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type, System.Nullable<decimal> trackingCode)
        {
            return base.Channel.GetRequestLicenseList(username, password, startIndex, pageSize, startDate, endDate, status, type, trackingCode);
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_RequestLicenseResult> GetRequestLicenseListAsync(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type, System.Nullable<decimal> trackingCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetRequestLicenseList(username, password, startIndex, pageSize, startDate, endDate, status, type, trackingCode));
        }

        /// <summary>
        /// Callers pass null for startIndex/pageSize to ask for every row of the period: the service takes int, so null
        /// is sent as the first row (0) and no page limit (int.MaxValue).
        /// </summary>
        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_RequestLicenseResult> GetRequestLicenseListAsync(string username, string password, System.Nullable<int> startIndex, System.Nullable<int> pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type, System.Nullable<decimal> trackingCode)
        {
            return this.GetRequestLicenseListAsync(username, password, startIndex ?? 0, pageSize ?? int.MaxValue, startDate, endDate, status, type, trackingCode);
        }

        public Elrarel.Utcms.ManageRequestService.LMS_LicenseResult GetLicenseList(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<decimal> trackingCode)
        {
            return base.Channel.GetLicenseList(username, password, startIndex, pageSize, startDate, endDate, status, trackingCode);
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_LicenseResult> GetLicenseListAsync(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<decimal> trackingCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetLicenseList(username, password, startIndex, pageSize, startDate, endDate, status, trackingCode));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_ModifyLicenseResult> GettModifyLicenseListAsync(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GettModifyLicenseList(username, password, startIndex, pageSize, startDate, endDate, status, type));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.CarGroupBMResult> GetCarGroupListByFleetTypeIdAsync(string username, string password, byte fleetTypeId)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetCarGroupListByFleetTypeId(username, password, fleetTypeId));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.EducationDegreeBMResult> GetAllEducationDegreeListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllEducationDegreeList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.PhysicalConditionBMResult> GetAllPhysicalConditionListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllPhysicalConditionList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SacrificeStatusBMResult> GetAllSacrificeStatusListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllSacrificeStatusList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SoldiershipStatusBMResult> GetAllSoldiershipStatusListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllSoldiershipStatusList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.UsageTypeBMResult> GetAllUsageTypeListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllUsageTypeList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LicenseUsageTypeBMResult> GetAllLicenseUsageTypeListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllLicenseUsageTypeList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.CancelReasonBMResult> GetAllCancelReasonListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllCancelReasonList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LicenseExtendPeriodBMResult> GetAllLicenseExtendPeriodListAsync(string username, string password)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetAllLicenseExtendPeriodList(username, password));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LicenseExpiredPeriodBMResult> GetLicenseExpiredPeriodListByFleetTypeAsync(string username, string password, byte fleetType)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetLicenseExpiredPeriodListByFleetType(username, password, fleetType));
        }

        public Elrarel.Utcms.ManageRequestService.LMS_DriverRequestBMResult GetDriverRequestList_LMS(string _username, string _password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> requestStatus, System.Nullable<byte> requestType, System.Nullable<decimal> trackingCode)
        {
            return base.Channel.GetDriverRequestList_LMS(_username, _password, startIndex, pageSize, startDate, endDate, requestStatus, requestType, trackingCode);
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_DriverRequestBMResult> GetDriverRequestList_LMSAsync(string _username, string _password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> requestStatus, System.Nullable<byte> requestType, System.Nullable<decimal> trackingCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetDriverRequestList_LMS(_username, _password, startIndex, pageSize, startDate, endDate, requestStatus, requestType, trackingCode));
        }

        public Elrarel.Utcms.ManageRequestService.LMS_DriverLicenseBMResult GetDriverLicenseList_LMS(string _username, string _password, int startIndex, int pageSize, string _nationalCode, Nullable<byte> _licenseStatus, Nullable<System.DateTime> _registerFromDate, Nullable<System.DateTime> _registerToDate, Nullable<decimal> trackingCode)
        {
            return base.Channel.GetDriverLicenseList_LMS(_username, _password, startIndex, pageSize, _nationalCode, _licenseStatus, _registerFromDate, _registerToDate, trackingCode);
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_DriverLicenseBMResult> GetDriverLicenseList_LMSAsync(string _username, string _password, int startIndex, int pageSize, string _nationalCode, System.Nullable<byte> _licenseStatus, System.Nullable<System.DateTime> _registerFromDate, System.Nullable<System.DateTime> _registerToDate, Nullable<decimal> trackingCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetDriverLicenseList_LMS(_username, _password, startIndex, pageSize, _nationalCode, _licenseStatus, _registerFromDate, _registerToDate, trackingCode));
        }

        public Elrarel.Utcms.ManageRequestService.LMS_DriverLicense_ModifyCertificateBMResult ModifyDriverCertificate_GetList_LMS(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo)
        {
            return base.Channel.ModifyDriverCertificate_GetList_LMS(_username, _password, startIndex, pageSize, _status, _creationDateFrom, _creationDateTo);
        }

        public Elrarel.Utcms.ManageRequestService.LMS_ModifyDriverCarBMResult ModifyDriverCar_GetList_LMS(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo)
        {
            return base.Channel.ModifyDriverCar_GetList_LMS(_username, _password, startIndex, pageSize, _status, _creationDateFrom, _creationDateTo);
        }

        public Elrarel.Utcms.ManageRequestService.LMS_CancelDriverLicenseBMResult ModifyDriverLicense_LMS_CancelRequests(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo)
        {
            return base.Channel.ModifyDriverLicense_LMS_CancelRequests(_username, _password, startIndex, pageSize, _status, _creationDateFrom, _creationDateTo);
        }

        public Elrarel.Utcms.ManageRequestService.VoidResult LMS_SendFilesAndHealthCardDriverRequestData(string _username, string _password, LMSDriverRequestFilesAndHealthcardViewModel _userdata)
        {
            return base.Channel.LMS_SendFilesAndHealthCardDriverRequestData(_username, _password, _userdata);
        }

        public Elrarel.Utcms.ManageRequestService.SingleResultOflong LMS_SendDriverData(string _username, string _password, LMSDriverRequestInputViewModel _userdata)
        {
            return base.Channel.LMS_SendDriverData(_username, _password, _userdata);
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v> GetRequestImageListAsync(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetRequestImageList(input));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v> GetDriverRequestImageListAsync(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.GetDriverRequestImageList(input));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> DriverLicenceCancelAsync(Elrarel.Utcms.ManageRequestService.DriverLicenceCancelInputDto input)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.DriverLicenceCancel(input));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> ReplicateLicenseAsync(string username, string password, decimal trackingCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.ReplicateLicense(username, password, trackingCode));
        }

        public System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> PermitReplicateLicenseAsync(string username, string password, decimal trackingCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.PermitReplicateLicense(username, password, trackingCode));
        }
    }
}
