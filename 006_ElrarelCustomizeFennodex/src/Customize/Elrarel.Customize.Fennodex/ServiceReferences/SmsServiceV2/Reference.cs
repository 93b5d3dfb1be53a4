namespace Elrarel.Customize.Fennodex.SmsServiceV2 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Fennodex.ir/Services/SMS", ConfigurationName="SmsServiceV2.IEsbSoap")]
    public interface IEsbSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/SendSMS/Request", ReplyAction="http://Fennodex.ir/Services/SMS/SendSMS/Response")]
        Elrarel.Customize.Fennodex.SmsServiceV2.SendResultViewModel SendSMS(Elrarel.Customize.Fennodex.SmsServiceV2.SendParam param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/SendSMS/Request", ReplyAction="http://Fennodex.ir/Services/SMS/SendSMS/Response")]
        System.Threading.Tasks.Task<Elrarel.Customize.Fennodex.SmsServiceV2.SendResultViewModel> SendSMSAsync(Elrarel.Customize.Fennodex.SmsServiceV2.SendParam param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/SendSMS2/Request", ReplyAction="http://Fennodex.ir/Services/SMS/SendSMS2/Response")]
        Elrarel.Customize.Fennodex.SmsServiceV2.SendResultViewModel SendSMS2(string From, string To, string Message, string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/SendSMS2/Request", ReplyAction="http://Fennodex.ir/Services/SMS/SendSMS2/Response")]
        System.Threading.Tasks.Task<Elrarel.Customize.Fennodex.SmsServiceV2.SendResultViewModel> SendSMS2Async(string From, string To, string Message, string Username, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/CheckAvailability/Request", ReplyAction="http://Fennodex.ir/Services/SMS/CheckAvailability/Response")]
        bool CheckAvailability();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/CheckAvailability/Request", ReplyAction="http://Fennodex.ir/Services/SMS/CheckAvailability/Response")]
        System.Threading.Tasks.Task<bool> CheckAvailabilityAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/Report/Request", ReplyAction="http://Fennodex.ir/Services/SMS/Report/Response")]
        Elrarel.Customize.Fennodex.SmsServiceV2.ReportViewModel Report(Elrarel.Customize.Fennodex.SmsServiceV2.ReportParam param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Fennodex.ir/Services/SMS/Report/Request", ReplyAction="http://Fennodex.ir/Services/SMS/Report/Response")]
        System.Threading.Tasks.Task<Elrarel.Customize.Fennodex.SmsServiceV2.ReportViewModel> ReportAsync(Elrarel.Customize.Fennodex.SmsServiceV2.ReportParam param);
    }
}
