// Data contracts of Parsian's (PEC) NewIPGServices Confirm service, as svcutil generates them for the ConfirmServiceSoap
// contract beside this file. Nothing in the program calls this service yet.
namespace Elrarel.Payment.WebProviders.ParsianPGWConfirmPaymentServices
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientConfirmRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ClientConfirmRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		public long Token { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientConfirmWithAmountRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ClientConfirmWithAmountRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		public long Token { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long OrderId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long Amount { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientConfirmResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ClientConfirmResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string CardNumberMasked { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long RRN { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long Token { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientConfirmWithAddDataResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ClientConfirmWithAddDataResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string CardNumberMasked { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long RRN { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long Token { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
		public string AdditionalData { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ConfirmPaymentRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmPayment", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", Order=0)]
		public ConfirmPaymentRequestBody Body;
		
		public ConfirmPaymentRequest()
		{
		}
		
		public ConfirmPaymentRequest(ConfirmPaymentRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ConfirmPaymentRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientConfirmRequestData requestData;
		
		public ConfirmPaymentRequestBody()
		{
		}
		
		public ConfirmPaymentRequestBody(ClientConfirmRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ConfirmPaymentResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmPaymentResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", Order=0)]
		public ConfirmPaymentResponseBody Body;
		
		public ConfirmPaymentResponse()
		{
		}
		
		public ConfirmPaymentResponse(ConfirmPaymentResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ConfirmPaymentResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientConfirmResponseData ConfirmPaymentResult;
		
		public ConfirmPaymentResponseBody()
		{
		}
		
		public ConfirmPaymentResponseBody(ClientConfirmResponseData ConfirmPaymentResult)
		{
			this.ConfirmPaymentResult = ConfirmPaymentResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ConfirmPaymentWithAddDataRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmPaymentWithAddData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", Order=0)]
		public ConfirmPaymentWithAddDataRequestBody Body;
		
		public ConfirmPaymentWithAddDataRequest()
		{
		}
		
		public ConfirmPaymentWithAddDataRequest(ConfirmPaymentWithAddDataRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ConfirmPaymentWithAddDataRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientConfirmRequestData requestData;
		
		public ConfirmPaymentWithAddDataRequestBody()
		{
		}
		
		public ConfirmPaymentWithAddDataRequestBody(ClientConfirmRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ConfirmPaymentWithAddDataResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmPaymentWithAddDataResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", Order=0)]
		public ConfirmPaymentWithAddDataResponseBody Body;
		
		public ConfirmPaymentWithAddDataResponse()
		{
		}
		
		public ConfirmPaymentWithAddDataResponse(ConfirmPaymentWithAddDataResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ConfirmPaymentWithAddDataResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientConfirmWithAddDataResponseData ConfirmPaymentWithAddDataResult;
		
		public ConfirmPaymentWithAddDataResponseBody()
		{
		}
		
		public ConfirmPaymentWithAddDataResponseBody(ClientConfirmWithAddDataResponseData ConfirmPaymentWithAddDataResult)
		{
			this.ConfirmPaymentWithAddDataResult = ConfirmPaymentWithAddDataResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ConfirmPaymentWithAmountRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmPaymentWithAmount", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", Order=0)]
		public ConfirmPaymentWithAmountRequestBody Body;
		
		public ConfirmPaymentWithAmountRequest()
		{
		}
		
		public ConfirmPaymentWithAmountRequest(ConfirmPaymentWithAmountRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ConfirmPaymentWithAmountRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientConfirmWithAmountRequestData requestData;
		
		public ConfirmPaymentWithAmountRequestBody()
		{
		}
		
		public ConfirmPaymentWithAmountRequestBody(ClientConfirmWithAmountRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class ConfirmPaymentWithAmountResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmPaymentWithAmountResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", Order=0)]
		public ConfirmPaymentWithAmountResponseBody Body;
		
		public ConfirmPaymentWithAmountResponse()
		{
		}
		
		public ConfirmPaymentWithAmountResponse(ConfirmPaymentWithAmountResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService")]
	public partial class ConfirmPaymentWithAmountResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientConfirmResponseData ConfirmPaymentWithAmountResult;
		
		public ConfirmPaymentWithAmountResponseBody()
		{
		}
		
		public ConfirmPaymentWithAmountResponseBody(ClientConfirmResponseData ConfirmPaymentWithAmountResult)
		{
			this.ConfirmPaymentWithAmountResult = ConfirmPaymentWithAmountResult;
		}
	}
	
}
