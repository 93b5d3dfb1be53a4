using System;
using System.Data.Entity;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elrarel.Utcms.OTHService
{
    #region Service Contract

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "OTHService.IOTHService")]
    public interface IOTHService
    {
        [OperationContract(Action = "http://tempuri.org/IOTHService/OTH_GetLicenseStatus", ReplyAction = "http://tempuri.org/IOTHService/OTH_GetLicenseStatusResponse")]
        OGALicenseStatusBMResult OTH_GetLicenseStatus(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4);

        [OperationContract(Action = "http://tempuri.org/IOTHService/OTH_GetLicenseStatus", ReplyAction = "http://tempuri.org/IOTHService/OTH_GetLicenseStatusResponse")]
        Task<OGALicenseStatusBMResult> OTH_GetLicenseStatusAsync(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4);
        [OperationContract(Action = "http://tempuri.org/IOTHService/OTH_GetLicenseStatusByVin", ReplyAction = "http://tempuri.org/IOTHService/OTH_GetLicenseStatusByVinResponse")]
        SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1 OTH_GetLicenseStatusByVin(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4, string _VIN);
        [OperationContract(Action = "http://tempuri.org/IOTHService/OTH_GetLicenseStatusByVin", ReplyAction = "http://tempuri.org/IOTHService/OTH_GetLicenseStatusByVinResponse")]
        Task<SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1> OTH_GetLicenseStatusByVinAsync(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4, string _VIN);
        [OperationContract(Action = "http://tempuri.org/IOTHService/OTH_CheckPermittedAndExtendedLicensesByVCE", ReplyAction = "http://tempuri.org/IOTHService/OTH_CheckPermittedAndExtendedLicensesByVCEResponse")]
        SingleResultOfboolean OTH_CheckPermittedAndExtendedLicensesByVCE(string username, string password, VCEInputDto input);
        [OperationContract(Action = "http://tempuri.org/IOTHService/OTH_CheckPermittedAndExtendedLicensesByVCE", ReplyAction = "http://tempuri.org/IOTHService/OTH_CheckPermittedAndExtendedLicensesByVCEResponse")]
        Task<SingleResultOfboolean> OTH_CheckPermittedAndExtendedLicensesByVCEAsync(string username, string password, VCEInputDto input);

    }
    #endregion
}
namespace Elrarel.Utcms.PublicService
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "PublicService.IInternetPublicService")]
    public interface IInternetPublicService
    {
        [OperationContract(Action = "http://tempuri.org/IInternetPublicService/InternetPublic_GetDriverLicenseId_ByNationalCode", ReplyAction = "http://tempuri.org/IInternetPublicService/InternetPublic_GetDriverLicenseId_ByNationalCodeResponse")]
        InternetPublic_DriverLicenseBMResult InternetPublic_GetDriverLicenseId_ByNationalCode(string _username, string _password, string _nationalCode);

        [OperationContract(Action = "http://tempuri.org/IInternetPublicService/InternetPublic_GetDriverLicenseId_ByNationalCode", ReplyAction = "http://tempuri.org/IInternetPublicService/InternetPublic_GetDriverLicenseId_ByNationalCodeResponse")]
        Task<InternetPublic_DriverLicenseBMResult> InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(string _username, string _password, string _nationalCode);

    }
}
