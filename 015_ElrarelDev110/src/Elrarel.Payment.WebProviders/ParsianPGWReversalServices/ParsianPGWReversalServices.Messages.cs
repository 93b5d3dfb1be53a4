// Data contracts of Parsian's (PEC) NewIPGServices Reversal service, as svcutil generates them for the ReversalServiceSoap
// contract beside this file. Nothing in the program calls this service yet.
namespace Elrarel.Payment.WebProviders.ParsianPGWReversalServices
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientReversalRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService")]
	public partial class ClientReversalRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		public long Token { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientReversalResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService")]
	public partial class ClientReversalResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string Message { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long Token { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ReversalRequestRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ReversalRequest", Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService", Order=0)]
		public ReversalRequestRequestBody Body;
		
		public ReversalRequestRequest()
		{
		}
		
		public ReversalRequestRequest(ReversalRequestRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService")]
	public partial class ReversalRequestRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientReversalRequestData requestData;
		
		public ReversalRequestRequestBody()
		{
		}
		
		public ReversalRequestRequestBody(ClientReversalRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ReversalRequestResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ReversalRequestResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService", Order=0)]
		public ReversalRequestResponseBody Body;
		
		public ReversalRequestResponse()
		{
		}
		
		public ReversalRequestResponse(ReversalRequestResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService")]
	public partial class ReversalRequestResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientReversalResponseData ReversalRequestResult;
		
		public ReversalRequestResponseBody()
		{
		}
		
		public ReversalRequestResponseBody(ClientReversalResponseData ReversalRequestResult)
		{
			this.ReversalRequestResult = ReversalRequestResult;
		}
	}
	
}
