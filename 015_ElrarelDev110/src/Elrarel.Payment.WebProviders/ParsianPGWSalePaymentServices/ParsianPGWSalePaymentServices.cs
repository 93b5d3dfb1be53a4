// Client of Parsian's (PEC) NewIPGServices Sale service (SaleService.asmx), as svcutil generates it; PecService
// uses it to get a payment token. Its address comes from the system.serviceModel/client endpoint whose contract is
// "ParsianPGWSalePaymentServices.SaleServiceSoap" in Web.config.
namespace Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientSaleRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService")]
	public partial class ClientSaleRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		public long Amount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long OrderId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
		public string CallBackUrl { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
		public string AdditionalData { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
		public string Originator { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientSaleResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService")]
	public partial class ClientSaleResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		public long Token { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
		public string Message { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService", ConfigurationName="ParsianPGWSalePaymentServices.SaleServiceSoap")]
	public interface SaleServiceSoap
	{
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService/SalePaymentRequest", ReplyAction="*")]
		SalePaymentRequestResponse SalePaymentRequest(SalePaymentRequestRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService/SalePaymentRequest", ReplyAction="*")]
		System.Threading.Tasks.Task<SalePaymentRequestResponse> SalePaymentRequestAsync(SalePaymentRequestRequest request);
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class SalePaymentRequestRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="SalePaymentRequest", Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService", Order=0)]
		public SalePaymentRequestRequestBody Body;
		
		public SalePaymentRequestRequest()
		{
		}
		
		public SalePaymentRequestRequest(SalePaymentRequestRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService")]
	public partial class SalePaymentRequestRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientSaleRequestData requestData;
		
		public SalePaymentRequestRequestBody()
		{
		}
		
		public SalePaymentRequestRequestBody(ClientSaleRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class SalePaymentRequestResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="SalePaymentRequestResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService", Order=0)]
		public SalePaymentRequestResponseBody Body;
		
		public SalePaymentRequestResponse()
		{
		}
		
		public SalePaymentRequestResponse(SalePaymentRequestResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Sale/SaleService")]
	public partial class SalePaymentRequestResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientSaleResponseData SalePaymentRequestResult;
		
		public SalePaymentRequestResponseBody()
		{
		}
		
		public SalePaymentRequestResponseBody(ClientSaleResponseData SalePaymentRequestResult)
		{
			this.SalePaymentRequestResult = SalePaymentRequestResult;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public interface SaleServiceSoapChannel : Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap, System.ServiceModel.IClientChannel
	{
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public partial class SaleServiceSoapClient : System.ServiceModel.ClientBase<Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap>, Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap
	{
		
		public SaleServiceSoapClient()
		{
		}
		
		public SaleServiceSoapClient(string endpointConfigurationName) : 
				base(endpointConfigurationName)
		{
		}
		
		public SaleServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress)
		{
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		SalePaymentRequestResponse Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap.SalePaymentRequest(SalePaymentRequestRequest request)
		{
			return base.Channel.SalePaymentRequest(request);
		}
		
		public ClientSaleResponseData SalePaymentRequest(ClientSaleRequestData requestData)
		{
			SalePaymentRequestRequest inValue = new SalePaymentRequestRequest();
			inValue.Body = new SalePaymentRequestRequestBody();
			inValue.Body.requestData = requestData;
			SalePaymentRequestResponse retVal = ((Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap)(this)).SalePaymentRequest(inValue);
			return retVal.Body.SalePaymentRequestResult;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<SalePaymentRequestResponse> Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap.SalePaymentRequestAsync(SalePaymentRequestRequest request)
		{
			// Mono's WCF client does not map Task-returning operations (it reads the reply as "<Operation>AsyncResponse"),
			// so the synchronous operation of the same contract runs on a worker thread.
			var channel = base.Channel;
			return System.Threading.Tasks.Task.Run(() => channel.SalePaymentRequest(request));
		}
		
		public System.Threading.Tasks.Task<SalePaymentRequestResponse> SalePaymentRequestAsync(ClientSaleRequestData requestData)
		{
			SalePaymentRequestRequest inValue = new SalePaymentRequestRequest();
			inValue.Body = new SalePaymentRequestRequestBody();
			inValue.Body.requestData = requestData;
			return ((Elrarel.Payment.WebProviders.ParsianPGWSalePaymentServices.SaleServiceSoap)(this)).SalePaymentRequestAsync(inValue);
		}
	}
}
