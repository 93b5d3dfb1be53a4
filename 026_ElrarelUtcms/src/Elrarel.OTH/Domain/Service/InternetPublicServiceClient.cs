// Client of the UTCMS InternetPublic service (svcutil style). Its endpoint is the system.serviceModel client endpoint
// whose contract is "PublicService.IInternetPublicService" (Web.config).
namespace Elrarel.Utcms.PublicService
{
    using System;
    using System.Threading.Tasks;

    // Mono's WCF client does not map Task-returning operations (it sends "<Operation>Async" as the operation
    // wrapper), so each ...Async method runs the synchronous operation of the same contract on a worker thread.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InternetPublicServiceClient : System.ServiceModel.ClientBase<Elrarel.Utcms.PublicService.IInternetPublicService>
    {
        public InternetPublicServiceClient()
        {
        }

        public Task<InternetPublic_DriverLicenseBMResult> InternetPublic_GetDriverLicenseId_ByNationalCodeAsync(string _username, string _password, string _nationalCode)
        {
            var channel = base.Channel;
            return System.Threading.Tasks.Task.Run(() => channel.InternetPublic_GetDriverLicenseId_ByNationalCode(_username, _password, _nationalCode));
        }
    }
}
