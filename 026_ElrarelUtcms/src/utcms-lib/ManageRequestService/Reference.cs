namespace Elrarel.Utcms.ManageRequestService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ManageRequestService.IManageRequestService")]
    public partial interface IManageRequestService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/Issue_Extend_License_V2", ReplyAction="http://tempuri.org/IManageRequestService/Issue_Extend_License_V2Response")]
        Elrarel.Utcms.ManageRequestService.LmsLicenceServiceResult Issue_Extend_License_V2(string username, string password, Elrarel.Utcms.ManageRequestService.Extends_Params input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/Issue_Extend_License_V2", ReplyAction="http://tempuri.org/IManageRequestService/Issue_Extend_License_V2Response")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LmsLicenceServiceResult> Issue_Extend_License_V2Async(string username, string password, Elrarel.Utcms.ManageRequestService.Extends_Params input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/Cancel_License", ReplyAction="http://tempuri.org/IManageRequestService/Cancel_LicenseResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult Cancel_License(string username, string password, Cancel_Params input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/Cancel_License", ReplyAction="http://tempuri.org/IManageRequestService/Cancel_LicenseResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> Cancel_LicenseAsync(string username, string password, Cancel_Params input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/FleetImageUpdate", ReplyAction="http://tempuri.org/IManageRequestService/FleetImageUpdateResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult FleetImageUpdate(string username, string password, SvcImageUploadParams image, decimal trackingCode, byte imageTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/FleetImageUpdate", ReplyAction="http://tempuri.org/IManageRequestService/FleetImageUpdateResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> FleetImageUpdateAsync(string username, string password, SvcImageUploadParams image, decimal trackingCode, byte imageTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllProvinceList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllProvinceListResponse")]
        Elrarel.Utcms.ManageRequestService.ProvinceBMResult GetAllProvinceList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllProvinceList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllProvinceListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ProvinceBMResult> GetAllProvinceListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCityListByProvinceId", ReplyAction="http://tempuri.org/IManageRequestService/GetCityListByProvinceIdResponse")]
        Elrarel.Utcms.ManageRequestService.CityBMResult GetCityListByProvinceId(string username, string password, int provinceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCityListByProvinceId", ReplyAction="http://tempuri.org/IManageRequestService/GetCityListByProvinceIdResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.CityBMResult> GetCityListByProvinceIdAsync(string username, string password, int provinceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetMunicipalityListByProvinceId", ReplyAction="http://tempuri.org/IManageRequestService/GetMunicipalityListByProvinceIdResponse")]
        Elrarel.Utcms.ManageRequestService.MunicipalityBMResult GetMunicipalityListByProvinceId(string username, string password, int provinceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetMunicipalityListByProvinceId", ReplyAction="http://tempuri.org/IManageRequestService/GetMunicipalityListByProvinceIdResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.MunicipalityBMResult> GetMunicipalityListByProvinceIdAsync(string username, string password, int provinceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetRequestLicenseList", ReplyAction="http://tempuri.org/IManageRequestService/GetRequestLicenseListResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_RequestLicenseResult GetRequestLicenseList(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type, System.Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetRequestLicenseList", ReplyAction="http://tempuri.org/IManageRequestService/GetRequestLicenseListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_RequestLicenseResult> GetRequestLicenseListAsync(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type, System.Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetLicenseList", ReplyAction="http://tempuri.org/IManageRequestService/GetLicenseListResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_LicenseResult GetLicenseList(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetLicenseList", ReplyAction="http://tempuri.org/IManageRequestService/GetLicenseListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_LicenseResult> GetLicenseListAsync(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GettModifyLicenseList", ReplyAction="http://tempuri.org/IManageRequestService/GettModifyLicenseListResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_ModifyLicenseResult GettModifyLicenseList(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GettModifyLicenseList", ReplyAction="http://tempuri.org/IManageRequestService/GettModifyLicenseListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_ModifyLicenseResult> GettModifyLicenseListAsync(string username, string password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> status, System.Nullable<byte> type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCarGroupListByFleetTypeId", ReplyAction="http://tempuri.org/IManageRequestService/GetCarGroupListByFleetTypeIdResponse")]
        Elrarel.Utcms.ManageRequestService.CarGroupBMResult GetCarGroupListByFleetTypeId(string username, string password, byte fleetTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCarGroupListByFleetTypeId", ReplyAction="http://tempuri.org/IManageRequestService/GetCarGroupListByFleetTypeIdResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.CarGroupBMResult> GetCarGroupListByFleetTypeIdAsync(string username, string password, byte fleetTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllEducationDegreeList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllEducationDegreeListResponse")]
        Elrarel.Utcms.ManageRequestService.EducationDegreeBMResult GetAllEducationDegreeList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllEducationDegreeList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllEducationDegreeListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.EducationDegreeBMResult> GetAllEducationDegreeListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllPhysicalConditionList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllPhysicalConditionListResponse")]
        Elrarel.Utcms.ManageRequestService.PhysicalConditionBMResult GetAllPhysicalConditionList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllPhysicalConditionList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllPhysicalConditionListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.PhysicalConditionBMResult> GetAllPhysicalConditionListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllSacrificeStatusList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllSacrificeStatusListResponse")]
        Elrarel.Utcms.ManageRequestService.SacrificeStatusBMResult GetAllSacrificeStatusList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllSacrificeStatusList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllSacrificeStatusListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SacrificeStatusBMResult> GetAllSacrificeStatusListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllSoldiershipStatusList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllSoldiershipStatusListResponse")]
        Elrarel.Utcms.ManageRequestService.SoldiershipStatusBMResult GetAllSoldiershipStatusList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllSoldiershipStatusList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllSoldiershipStatusListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SoldiershipStatusBMResult> GetAllSoldiershipStatusListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllUsageTypeList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllUsageTypeListResponse")]
        Elrarel.Utcms.ManageRequestService.UsageTypeBMResult GetAllUsageTypeList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllUsageTypeList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllUsageTypeListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.UsageTypeBMResult> GetAllUsageTypeListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllLicenseUsageTypeList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllLicenseUsageTypeListResponse")]
        Elrarel.Utcms.ManageRequestService.LicenseUsageTypeBMResult GetAllLicenseUsageTypeList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllLicenseUsageTypeList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllLicenseUsageTypeListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LicenseUsageTypeBMResult> GetAllLicenseUsageTypeListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllCancelReasonList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllCancelReasonListResponse")]
        Elrarel.Utcms.ManageRequestService.CancelReasonBMResult GetAllCancelReasonList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllCancelReasonList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllCancelReasonListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.CancelReasonBMResult> GetAllCancelReasonListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllLicenseExtendPeriodList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllLicenseExtendPeriodListResponse")]
        Elrarel.Utcms.ManageRequestService.LicenseExtendPeriodBMResult GetAllLicenseExtendPeriodList(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetAllLicenseExtendPeriodList", ReplyAction="http://tempuri.org/IManageRequestService/GetAllLicenseExtendPeriodListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LicenseExtendPeriodBMResult> GetAllLicenseExtendPeriodListAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetLicenseExpiredPeriodListByFleetType", ReplyAction="http://tempuri.org/IManageRequestService/GetLicenseExpiredPeriodListByFleetTypeResponse")]
        Elrarel.Utcms.ManageRequestService.LicenseExpiredPeriodBMResult GetLicenseExpiredPeriodListByFleetType(string username, string password, byte fleetType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetLicenseExpiredPeriodListByFleetType", ReplyAction="http://tempuri.org/IManageRequestService/GetLicenseExpiredPeriodListByFleetTypeResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LicenseExpiredPeriodBMResult> GetLicenseExpiredPeriodListByFleetTypeAsync(string username, string password, byte fleetType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetDriverRequestList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/GetDriverRequestList_LMSResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_DriverRequestBMResult GetDriverRequestList_LMS(string _username, string _password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> requestStatus, System.Nullable<byte> requestType, System.Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetDriverRequestList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/GetDriverRequestList_LMSResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_DriverRequestBMResult> GetDriverRequestList_LMSAsync(string _username, string _password, int startIndex, int pageSize, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, System.Nullable<byte> requestStatus, System.Nullable<byte> requestType, System.Nullable<decimal> trackingCode);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IManageRequestService/GetDriverLicenseList_LMS", ReplyAction = "http://tempuri.org/IManageRequestService/GetDriverLicenseList_LMSResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_DriverLicenseBMResult GetDriverLicenseList_LMS(string _username, string _password, int startIndex, int pageSize, string _nationalCode, Nullable<byte> _licenseStatus, Nullable<System.DateTime> _registerFromDate, Nullable<System.DateTime> _registerToDate, Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetDriverLicenseList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/GetDriverLicenseList_LMSResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_DriverLicenseBMResult> GetDriverLicenseList_LMSAsync(string _username, string _password, int startIndex, int pageSize, string _nationalCode, System.Nullable<byte> _licenseStatus, System.Nullable<System.DateTime> _registerFromDate, System.Nullable<System.DateTime> _registerToDate, Nullable<decimal> trackingCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ModifyDriverCertificate_GetList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/ModifyDriverCertificate_GetList_LMSResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_DriverLicense_ModifyCertificateBMResult ModifyDriverCertificate_GetList_LMS(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ModifyDriverCertificate_GetList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/ModifyDriverCertificate_GetList_LMSResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_DriverLicense_ModifyCertificateBMResult> ModifyDriverCertificate_GetList_LMSAsync(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ModifyDriverCar_GetList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/ModifyDriverCar_GetList_LMSResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_ModifyDriverCarBMResult ModifyDriverCar_GetList_LMS(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ModifyDriverCar_GetList_LMS", ReplyAction="http://tempuri.org/IManageRequestService/ModifyDriverCar_GetList_LMSResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_ModifyDriverCarBMResult> ModifyDriverCar_GetList_LMSAsync(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ModifyDriverLicense_LMS_CancelRequests", ReplyAction="http://tempuri.org/IManageRequestService/ModifyDriverLicense_LMS_CancelRequestsResponse")]
        Elrarel.Utcms.ManageRequestService.LMS_CancelDriverLicenseBMResult ModifyDriverLicense_LMS_CancelRequests(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/ModifyDriverLicense_LMS_CancelRequests", ReplyAction="http://tempuri.org/IManageRequestService/ModifyDriverLicense_LMS_CancelRequestsResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMS_CancelDriverLicenseBMResult> ModifyDriverLicense_LMS_CancelRequestsAsync(string _username, string _password, int startIndex, int pageSize, System.Nullable<byte> _status, System.Nullable<System.DateTime> _creationDateFrom, System.Nullable<System.DateTime> _creationDateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/LMS_SendFilesAndHealthCardDriverRequestData", ReplyAction="http://tempuri.org/IManageRequestService/LMS_SendFilesAndHealthCardDriverRequestDataResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult LMS_SendFilesAndHealthCardDriverRequestData(string _username, string _password, LMSDriverRequestFilesAndHealthcardViewModel _userdata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/LMS_SendFilesAndHealthCardDriverRequestData", ReplyAction="http://tempuri.org/IManageRequestService/LMS_SendFilesAndHealthCardDriverRequestDataResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> LMS_SendFilesAndHealthCardDriverRequestDataAsync(string _username, string _password, LMSDriverRequestFilesAndHealthcardViewModel _userdata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/LMS_SendDriverData", ReplyAction="http://tempuri.org/IManageRequestService/LMS_SendDriverDataResponse")]
        Elrarel.Utcms.ManageRequestService.SingleResultOflong LMS_SendDriverData(string _username, string _password, LMSDriverRequestInputViewModel _userdata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/LMS_SendDriverData", ReplyAction="http://tempuri.org/IManageRequestService/LMS_SendDriverDataResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SingleResultOflong> LMS_SendDriverDataAsync(string _username, string _password, LMSDriverRequestInputViewModel _userdata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/LMS_GetDriverRequestData", ReplyAction="http://tempuri.org/IManageRequestService/LMS_GetDriverRequestDataResponse")]
        Elrarel.Utcms.ManageRequestService.LMSDriverRequestClientBMResult LMS_GetDriverRequestData(long _lmsDriverRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/LMS_GetDriverRequestData", ReplyAction="http://tempuri.org/IManageRequestService/LMS_GetDriverRequestDataResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.LMSDriverRequestClientBMResult> LMS_GetDriverRequestDataAsync(long _lmsDriverRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetRequestImageList", ReplyAction="http://tempuri.org/IManageRequestService/GetRequestImageListResponse")]
        Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v GetRequestImageList(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetRequestImageList", ReplyAction="http://tempuri.org/IManageRequestService/GetRequestImageListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v> GetRequestImageListAsync(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetDriverRequestImageList", ReplyAction="http://tempuri.org/IManageRequestService/GetDriverRequestImageListResponse")]
        Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v GetDriverRequestImageList(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetDriverRequestImageList", ReplyAction="http://tempuri.org/IManageRequestService/GetDriverRequestImageListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v> GetDriverRequestImageListAsync(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyRequestImageList", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyRequestImageListResponse")]
        Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v GetCompanyRequestImageList(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyRequestImageList", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyRequestImageListResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfLmsImageResultDtotowsB58v> GetCompanyRequestImageListAsync(Elrarel.Utcms.ManageRequestService.GetLmsImageInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/DriverLicenceCancel", ReplyAction="http://tempuri.org/IManageRequestService/DriverLicenceCancelResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult DriverLicenceCancel(Elrarel.Utcms.ManageRequestService.DriverLicenceCancelInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/DriverLicenceCancel", ReplyAction="http://tempuri.org/IManageRequestService/DriverLicenceCancelResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> DriverLicenceCancelAsync(Elrarel.Utcms.ManageRequestService.DriverLicenceCancelInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/CompanyRequestLicense", ReplyAction="http://tempuri.org/IManageRequestService/CompanyRequestLicenseResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult CompanyRequestLicense(Elrarel.Utcms.ManageRequestService.CreateCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/CompanyRequestLicense", ReplyAction="http://tempuri.org/IManageRequestService/CompanyRequestLicenseResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> CompanyRequestLicenseAsync(Elrarel.Utcms.ManageRequestService.CreateCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/CancelCompanyRequestLicense", ReplyAction="http://tempuri.org/IManageRequestService/CancelCompanyRequestLicenseResponse")]
        Elrarel.Utcms.ManageRequestService.VoidResult CancelCompanyRequestLicense(Elrarel.Utcms.ManageRequestService.CancelCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/CancelCompanyRequestLicense", ReplyAction="http://tempuri.org/IManageRequestService/CancelCompanyRequestLicenseResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.VoidResult> CancelCompanyRequestLicenseAsync(Elrarel.Utcms.ManageRequestService.CancelCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyRequestLicense", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyRequestLicenseResponse")]
        Elrarel.Utcms.ManageRequestService.ListResultOfGetCompanyRequestLicenseResultDtotowsB58v GetCompanyRequestLicense(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyRequestLicense", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyRequestLicenseResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfGetCompanyRequestLicenseResultDtotowsB58v> GetCompanyRequestLicenseAsync(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyRequestLicenseTotalCount", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyRequestLicenseTotalCountResponse")]
        Elrarel.Utcms.ManageRequestService.SingleResultOflong GetCompanyRequestLicenseTotalCount(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyRequestLicenseTotalCount", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyRequestLicenseTotalCountResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SingleResultOflong> GetCompanyRequestLicenseTotalCountAsync(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePending", ReplyAction="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePendingResponse")]
        Elrarel.Utcms.ManageRequestService.ListResultOfCompanyRequestListDtotowsB58v GetCancelCompanyLicensePending(Elrarel.Utcms.ManageRequestService.GetCancelCompanyLicensePendingInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePending", ReplyAction="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePendingResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfCompanyRequestListDtotowsB58v> GetCancelCompanyLicensePendingAsync(Elrarel.Utcms.ManageRequestService.GetCancelCompanyLicensePendingInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePendingTotalCount", ReplyAction="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePendingTotalCountResponse")]
        Elrarel.Utcms.ManageRequestService.SingleResultOflong GetCancelCompanyLicensePendingTotalCount(Elrarel.Utcms.ManageRequestService.GetCancelCompanyLicensePendingInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePendingTotalCount", ReplyAction="http://tempuri.org/IManageRequestService/GetCancelCompanyLicensePendingTotalCountResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SingleResultOflong> GetCancelCompanyLicensePendingTotalCountAsync(Elrarel.Utcms.ManageRequestService.GetCancelCompanyLicensePendingInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyLicense", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyLicenseResponse")]
        Elrarel.Utcms.ManageRequestService.ListResultOfGetCompanyRequestLicenseResultDtotowsB58v GetCompanyLicense(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto inputDto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyLicense", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyLicenseResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.ListResultOfGetCompanyRequestLicenseResultDtotowsB58v> GetCompanyLicenseAsync(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto inputDto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyLicenseTotalCount", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyLicenseTotalCountResponse")]
        Elrarel.Utcms.ManageRequestService.SingleResultOflong GetCompanyLicenseTotalCount(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/GetCompanyLicenseTotalCount", ReplyAction="http://tempuri.org/IManageRequestService/GetCompanyLicenseTotalCountResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SingleResultOflong> GetCompanyLicenseTotalCountAsync(Elrarel.Utcms.ManageRequestService.GetCompanyRequestLicenseInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/UploadCompanyRequestFile", ReplyAction="http://tempuri.org/IManageRequestService/UploadCompanyRequestFileResponse")]
        Elrarel.Utcms.ManageRequestService.SingleResultOflong UploadCompanyRequestFile(Elrarel.Utcms.ManageRequestService.UploadCompanyRequestFileInputDto input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManageRequestService/UploadCompanyRequestFile", ReplyAction="http://tempuri.org/IManageRequestService/UploadCompanyRequestFileResponse")]
        System.Threading.Tasks.Task<Elrarel.Utcms.ManageRequestService.SingleResultOflong> UploadCompanyRequestFileAsync(Elrarel.Utcms.ManageRequestService.UploadCompanyRequestFileInputDto input);
    }
}
