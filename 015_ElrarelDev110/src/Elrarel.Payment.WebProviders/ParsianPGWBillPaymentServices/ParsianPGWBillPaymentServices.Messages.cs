// Data contracts of Parsian's (PEC) NewIPGServices Bill service, as svcutil generates them for the BillServiceSoap
// contract beside this file. Nothing in the program calls this service yet.
namespace Elrarel.Payment.WebProviders.ParsianPGWBillPaymentServices
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBillPaymentRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBillPaymentRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string BillId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
		public string PayId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long OrderId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
		public string CallBackUrl { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
		public string AdditionalData { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
		public string Originator { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBillPaymentWithDiscountRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBillPaymentWithDiscountRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string BillId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
		public string PayId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long OrderId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
		public string CallBackUrl { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
		public string AdditionalData { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
		public string Originator { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
		public long DiscountAmount { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBatchBillPaymentRequestData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBatchBillPaymentRequestData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string LoginAccount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		public long OrderId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
		public string CallBackUrl { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
		public string AdditionalData { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
		public string Originator { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
		public ClientBillData[] BillList { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBillData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBillData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string BillId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string PayId { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBillPaymentResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBillPaymentResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public long Token { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string Message { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public short Status { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBatchBillPaymentInfoResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBatchBillPaymentInfoResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string BillId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string PayId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long Amount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long RRN { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
		public string Message { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBillInfoResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBillInfoResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public long Amount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string BillType { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
		public string CompanyName { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
		public string RequestDateTime { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
		public string StatusDescription { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
		public string SubUtilityCode { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
		public string UtilityCode { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ClientBillInfoDataResponseData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class ClientBillInfoDataResponseData : object
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string BillId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string PayId { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
		public long Amount { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
		public long RRN { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
		public long Token { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
		public short Status { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
		public string Message { get; set; }
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class BillPaymentRequestRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="BillPaymentRequest", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public BillPaymentRequestRequestBody Body;
		
		public BillPaymentRequestRequest()
		{
		}
		
		public BillPaymentRequestRequest(BillPaymentRequestRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class BillPaymentRequestRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillPaymentRequestData requestData;
		
		public BillPaymentRequestRequestBody()
		{
		}
		
		public BillPaymentRequestRequestBody(ClientBillPaymentRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class BillPaymentRequestResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="BillPaymentRequestResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public BillPaymentRequestResponseBody Body;
		
		public BillPaymentRequestResponse()
		{
		}
		
		public BillPaymentRequestResponse(BillPaymentRequestResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class BillPaymentRequestResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillPaymentResponseData BillPaymentRequestResult;
		
		public BillPaymentRequestResponseBody()
		{
		}
		
		public BillPaymentRequestResponseBody(ClientBillPaymentResponseData BillPaymentRequestResult)
		{
			this.BillPaymentRequestResult = BillPaymentRequestResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class BillPaymentRequestWithDiscountRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="BillPaymentRequestWithDiscount", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public BillPaymentRequestWithDiscountRequestBody Body;
		
		public BillPaymentRequestWithDiscountRequest()
		{
		}
		
		public BillPaymentRequestWithDiscountRequest(BillPaymentRequestWithDiscountRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class BillPaymentRequestWithDiscountRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillPaymentWithDiscountRequestData requestData;
		
		public BillPaymentRequestWithDiscountRequestBody()
		{
		}
		
		public BillPaymentRequestWithDiscountRequestBody(ClientBillPaymentWithDiscountRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class BillPaymentRequestWithDiscountResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="BillPaymentRequestWithDiscountResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public BillPaymentRequestWithDiscountResponseBody Body;
		
		public BillPaymentRequestWithDiscountResponse()
		{
		}
		
		public BillPaymentRequestWithDiscountResponse(BillPaymentRequestWithDiscountResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class BillPaymentRequestWithDiscountResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillPaymentResponseData BillPaymentRequestWithDiscountResult;
		
		public BillPaymentRequestWithDiscountResponseBody()
		{
		}
		
		public BillPaymentRequestWithDiscountResponseBody(ClientBillPaymentResponseData BillPaymentRequestWithDiscountResult)
		{
			this.BillPaymentRequestWithDiscountResult = BillPaymentRequestWithDiscountResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class BatchBillPaymentRequestRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="BatchBillPaymentRequest", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public BatchBillPaymentRequestRequestBody Body;
		
		public BatchBillPaymentRequestRequest()
		{
		}
		
		public BatchBillPaymentRequestRequest(BatchBillPaymentRequestRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class BatchBillPaymentRequestRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBatchBillPaymentRequestData requestData;
		
		public BatchBillPaymentRequestRequestBody()
		{
		}
		
		public BatchBillPaymentRequestRequestBody(ClientBatchBillPaymentRequestData requestData)
		{
			this.requestData = requestData;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class BatchBillPaymentRequestResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="BatchBillPaymentRequestResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public BatchBillPaymentRequestResponseBody Body;
		
		public BatchBillPaymentRequestResponse()
		{
		}
		
		public BatchBillPaymentRequestResponse(BatchBillPaymentRequestResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class BatchBillPaymentRequestResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillPaymentResponseData BatchBillPaymentRequestResult;
		
		public BatchBillPaymentRequestResponseBody()
		{
		}
		
		public BatchBillPaymentRequestResponseBody(ClientBillPaymentResponseData BatchBillPaymentRequestResult)
		{
			this.BatchBillPaymentRequestResult = BatchBillPaymentRequestResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class GetBatchBillInfoRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetBatchBillInfo", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public GetBatchBillInfoRequestBody Body;
		
		public GetBatchBillInfoRequest()
		{
		}
		
		public GetBatchBillInfoRequest(GetBatchBillInfoRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class GetBatchBillInfoRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public long batchToken;
		
		public GetBatchBillInfoRequestBody()
		{
		}
		
		public GetBatchBillInfoRequestBody(long batchToken)
		{
			this.batchToken = batchToken;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class GetBatchBillInfoResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetBatchBillInfoResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public GetBatchBillInfoResponseBody Body;
		
		public GetBatchBillInfoResponse()
		{
		}
		
		public GetBatchBillInfoResponse(GetBatchBillInfoResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class GetBatchBillInfoResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBatchBillPaymentInfoResponseData[] GetBatchBillInfoResult;
		
		public GetBatchBillInfoResponseBody()
		{
		}
		
		public GetBatchBillInfoResponseBody(ClientBatchBillPaymentInfoResponseData[] GetBatchBillInfoResult)
		{
			this.GetBatchBillInfoResult = GetBatchBillInfoResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class GetBillInfoRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetBillInfo", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public GetBillInfoRequestBody Body;
		
		public GetBillInfoRequest()
		{
		}
		
		public GetBillInfoRequest(GetBillInfoRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class GetBillInfoRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public string billId;
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
		public string payId;
		
		public GetBillInfoRequestBody()
		{
		}
		
		public GetBillInfoRequestBody(string billId, string payId)
		{
			this.billId = billId;
			this.payId = payId;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class GetBillInfoResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetBillInfoResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public GetBillInfoResponseBody Body;
		
		public GetBillInfoResponse()
		{
		}
		
		public GetBillInfoResponse(GetBillInfoResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class GetBillInfoResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillInfoResponseData GetBillInfoResult;
		
		public GetBillInfoResponseBody()
		{
		}
		
		public GetBillInfoResponseBody(ClientBillInfoResponseData GetBillInfoResult)
		{
			this.GetBillInfoResult = GetBillInfoResult;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class GetBillInfoDataRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetBillInfoData", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public GetBillInfoDataRequestBody Body;
		
		public GetBillInfoDataRequest()
		{
		}
		
		public GetBillInfoDataRequest(GetBillInfoDataRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class GetBillInfoDataRequestBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
		public long token;
		
		public GetBillInfoDataRequestBody()
		{
		}
		
		public GetBillInfoDataRequestBody(long token)
		{
			this.token = token;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	public partial class GetBillInfoDataResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetBillInfoDataResponse", Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", Order=0)]
		public GetBillInfoDataResponseBody Body;
		
		public GetBillInfoDataResponse()
		{
		}
		
		public GetBillInfoDataResponse(GetBillInfoDataResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.Runtime.Serialization.DataContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService")]
	public partial class GetBillInfoDataResponseBody
	{
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
		public ClientBillInfoDataResponseData GetBillInfoDataResult;
		
		public GetBillInfoDataResponseBody()
		{
		}
		
		public GetBillInfoDataResponseBody(ClientBillInfoDataResponseData GetBillInfoDataResult)
		{
			this.GetBillInfoDataResult = GetBillInfoDataResult;
		}
	}
	
}
