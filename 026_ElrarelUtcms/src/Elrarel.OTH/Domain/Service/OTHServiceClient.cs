// Client of the UTCMS OTH service (svcutil style). Its endpoint is the system.serviceModel client endpoint
// whose contract is "OTHService.IOTHService" (Web.config).
namespace Elrarel.Utcms.OTHService
{
    using System;
    using System.Threading.Tasks;

    // Mono's WCF client does not map Task-returning operations (it sends "<Operation>Async" as the operation
    // wrapper), so each ...Async method runs the synchronous operation of the same contract on a worker thread.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class OTHServiceClient : System.ServiceModel.ClientBase<Elrarel.Utcms.OTHService.IOTHService>
    {
        public OTHServiceClient()
        {
        }

        public Task<OGALicenseStatusBMResult> OTH_GetLicenseStatusAsync(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.OTH_GetLicenseStatus(_username, _password, _hasFreeZoneCarTag, _freeZoneId, _freeZoneCarTag, _FreeZoneTwoDigit, _iRCarTagPart1, _iRCarTagPart2, _iRCarTagPart3, _iRCarTagPart4));
        }

        public Task<SingleResultOfGetLicenseStatusByVin_VMTWD4OKf1> OTH_GetLicenseStatusByVinAsync(string _username, string _password, bool? _hasFreeZoneCarTag, byte? _freeZoneId, int? _freeZoneCarTag, byte? _FreeZoneTwoDigit, byte? _iRCarTagPart1, byte? _iRCarTagPart2, byte? _iRCarTagPart3, short? _iRCarTagPart4, string _VIN)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.OTH_GetLicenseStatusByVin(_username, _password, _hasFreeZoneCarTag, _freeZoneId, _freeZoneCarTag, _FreeZoneTwoDigit, _iRCarTagPart1, _iRCarTagPart2, _iRCarTagPart3, _iRCarTagPart4, _VIN));
        }
    }
}
