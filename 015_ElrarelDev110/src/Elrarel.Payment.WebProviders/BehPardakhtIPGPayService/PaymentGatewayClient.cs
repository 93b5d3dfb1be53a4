// The BehPardakht (Bank Mellat) payment gateway client, as svcutil generates it for the IPaymentGateway
// contract beside this file. Its address comes from the system.serviceModel/client endpoint whose contract is
// "BehPardakhtIPGPayService.IPaymentGateway" in Web.config.
namespace Elrarel.Payment.WebProviders.BehPardakhtIPGPayService
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public interface IPaymentGatewayChannel : Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway, System.ServiceModel.IClientChannel
	{
	}
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public partial class PaymentGatewayClient : System.ServiceModel.ClientBase<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway>, Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway
	{
		
		public PaymentGatewayClient()
		{
		}
		
		public PaymentGatewayClient(string endpointConfigurationName) : 
				base(endpointConfigurationName)
		{
		}
		
		public PaymentGatewayClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress)
		{
		}
		
		public PaymentGatewayClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress)
		{
		}
		
		public PaymentGatewayClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress)
		{
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequest request)
		{
			return base.Channel.bpRefundRequest(request);
		}
		
		public string bpRefundRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId, long refundAmount)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.refundAmount = refundAmount;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequest request)
		{
			return base.Channel.bpRefundRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestResponse> bpRefundRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId, long refundAmount)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.refundAmount = refundAmount;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpSaleReferenceIdRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequest request)
		{
			return base.Channel.bpSaleReferenceIdRequest(request);
		}
		
		public string bpSaleReferenceIdRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpSaleReferenceIdRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpSaleReferenceIdRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequest request)
		{
			return base.Channel.bpSaleReferenceIdRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequestResponse> bpSaleReferenceIdRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSaleReferenceIdRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpSaleReferenceIdRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2Response Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundToPANRequestV2(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2 request)
		{
			return base.Channel.bpRefundToPANRequestV2(request);
		}
		
		public string bpRefundToPANRequestV2(string user, string password, long pan, long amount, long saleReferenceId, long terminalId, long orderId, string mobileNo)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2 inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2Body();
			inValue.Body.user = user;
			inValue.Body.password = password;
			inValue.Body.pan = pan;
			inValue.Body.amount = amount;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.terminalId = terminalId;
			inValue.Body.orderId = orderId;
			inValue.Body.mobileNo = mobileNo;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2Response retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundToPANRequestV2(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2Response> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundToPANRequestV2Async(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2 request)
		{
			return base.Channel.bpRefundToPANRequestV2Async(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2Response> bpRefundToPANRequestV2Async(string user, string password, long pan, long amount, long saleReferenceId, long terminalId, long orderId, string mobileNo)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2 inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestV2Body();
			inValue.Body.user = user;
			inValue.Body.password = password;
			inValue.Body.pan = pan;
			inValue.Body.amount = amount;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.terminalId = terminalId;
			inValue.Body.orderId = orderId;
			inValue.Body.mobileNo = mobileNo;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundToPANRequestV2Async(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpDynamicPayRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequest request)
		{
			return base.Channel.bpDynamicPayRequest(request);
		}
		
		public string bpDynamicPayRequest(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string payerId, long subServiceId, string mobileNo, string encPan, string panHiddenMode, string cartItem, string enc)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.payerId = payerId;
			inValue.Body.subServiceId = subServiceId;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.encPan = encPan;
			inValue.Body.panHiddenMode = panHiddenMode;
			inValue.Body.cartItem = cartItem;
			inValue.Body.enc = enc;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpDynamicPayRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpDynamicPayRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequest request)
		{
			return base.Channel.bpDynamicPayRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequestResponse> bpDynamicPayRequestAsync(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string payerId, long subServiceId, string mobileNo, string encPan, string panHiddenMode, string cartItem, string enc)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpDynamicPayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.payerId = payerId;
			inValue.Body.subServiceId = subServiceId;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.encPan = encPan;
			inValue.Body.panHiddenMode = panHiddenMode;
			inValue.Body.cartItem = cartItem;
			inValue.Body.enc = enc;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpDynamicPayRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpInquiryRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequest request)
		{
			return base.Channel.bpInquiryRequest(request);
		}
		
		public string bpInquiryRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpInquiryRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpInquiryRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequest request)
		{
			return base.Channel.bpInquiryRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequestResponse> bpInquiryRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpInquiryRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpInquiryRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpSettleRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequest request)
		{
			return base.Channel.bpSettleRequest(request);
		}
		
		public string bpSettleRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpSettleRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpSettleRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequest request)
		{
			return base.Channel.bpSettleRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequestResponse> bpSettleRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpSettleRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpSettleRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpVerifySettleRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequest request)
		{
			return base.Channel.bpVerifySettleRequest(request);
		}
		
		public string bpVerifySettleRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpVerifySettleRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpVerifySettleRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequest request)
		{
			return base.Channel.bpVerifySettleRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequestResponse> bpVerifySettleRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifySettleRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpVerifySettleRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2Response Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundRequestV2(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2 request)
		{
			return base.Channel.bpRefundRequestV2(request);
		}
		
		public string bpRefundRequestV2(long terminalId, string userName, string userPassword, string destinationPan, string mobileNo, long orderId, long saleOrderId, long saleReferenceId, long refundAmount)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2 inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2Body();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.destinationPan = destinationPan;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.refundAmount = refundAmount;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2Response retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundRequestV2(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2Response> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundRequestV2Async(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2 request)
		{
			return base.Channel.bpRefundRequestV2Async(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2Response> bpRefundRequestV2Async(long terminalId, string userName, string userPassword, string destinationPan, string mobileNo, long orderId, long saleOrderId, long saleReferenceId, long refundAmount)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2 inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundRequestV2Body();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.destinationPan = destinationPan;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.refundAmount = refundAmount;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundRequestV2Async(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.sohResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.soh(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.soh request)
		{
			return base.Channel.soh(request);
		}
		
		public bool soh()
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.soh inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.soh();
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.sohResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).soh(inValue);
			return retVal.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.sohResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.sohAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.soh request)
		{
			return base.Channel.sohAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.sohResponse> sohAsync()
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.soh inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.soh();
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).sohAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpChargePayRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequest request)
		{
			return base.Channel.bpChargePayRequest(request);
		}
		
		public string bpChargePayRequest(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string payerId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.payerId = payerId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpChargePayRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpChargePayRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequest request)
		{
			return base.Channel.bpChargePayRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequestResponse> bpChargePayRequestAsync(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string payerId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpChargePayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.payerId = payerId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpChargePayRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpCumulativeDynamicPayRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequest request)
		{
			return base.Channel.bpCumulativeDynamicPayRequest(request);
		}
		
		public string bpCumulativeDynamicPayRequest(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string mobileNo, string encPan, string panHiddenMode, string cartItem, string enc)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.encPan = encPan;
			inValue.Body.panHiddenMode = panHiddenMode;
			inValue.Body.cartItem = cartItem;
			inValue.Body.enc = enc;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpCumulativeDynamicPayRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpCumulativeDynamicPayRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequest request)
		{
			return base.Channel.bpCumulativeDynamicPayRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequestResponse> bpCumulativeDynamicPayRequestAsync(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string mobileNo, string encPan, string panHiddenMode, string cartItem, string enc)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpCumulativeDynamicPayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.encPan = encPan;
			inValue.Body.panHiddenMode = panHiddenMode;
			inValue.Body.cartItem = cartItem;
			inValue.Body.enc = enc;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpCumulativeDynamicPayRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpPayRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequest request)
		{
			return base.Channel.bpPayRequest(request);
		}
		
		public string bpPayRequest(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string payerId, string mobileNo, string encPan, string panHiddenMode, string cartItem, string enc)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.payerId = payerId;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.encPan = encPan;
			inValue.Body.panHiddenMode = panHiddenMode;
			inValue.Body.cartItem = cartItem;
			inValue.Body.enc = enc;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpPayRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpPayRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequest request)
		{
			return base.Channel.bpPayRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequestResponse> bpPayRequestAsync(long terminalId, string userName, string userPassword, long orderId, long amount, string localDate, string localTime, string additionalData, string callBackUrl, string payerId, string mobileNo, string encPan, string panHiddenMode, string cartItem, string enc)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPayRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.amount = amount;
			inValue.Body.localDate = localDate;
			inValue.Body.localTime = localTime;
			inValue.Body.additionalData = additionalData;
			inValue.Body.callBackUrl = callBackUrl;
			inValue.Body.payerId = payerId;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.encPan = encPan;
			inValue.Body.panHiddenMode = panHiddenMode;
			inValue.Body.cartItem = cartItem;
			inValue.Body.enc = enc;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpPayRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundInquiryRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequest request)
		{
			return base.Channel.bpRefundInquiryRequest(request);
		}
		
		public string bpRefundInquiryRequest(long terminalId, string userName, string userPassword, long orderId, long refundOrderId, long refundReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.refundOrderId = refundOrderId;
			inValue.Body.refundReferenceId = refundReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundInquiryRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundInquiryRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequest request)
		{
			return base.Channel.bpRefundInquiryRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequestResponse> bpRefundInquiryRequestAsync(long terminalId, string userName, string userPassword, long orderId, long refundOrderId, long refundReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundInquiryRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.refundOrderId = refundOrderId;
			inValue.Body.refundReferenceId = refundReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundInquiryRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpReversalRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequest request)
		{
			return base.Channel.bpReversalRequest(request);
		}
		
		public string bpReversalRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpReversalRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpReversalRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequest request)
		{
			return base.Channel.bpReversalRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequestResponse> bpReversalRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpReversalRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpReversalRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpPosRefundRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequest request)
		{
			return base.Channel.bpPosRefundRequest(request);
		}
		
		public string bpPosRefundRequest(string user, string password, long saleReferenceId, long refundAmount)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequestBody();
			inValue.Body.user = user;
			inValue.Body.password = password;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.refundAmount = refundAmount;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpPosRefundRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpPosRefundRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequest request)
		{
			return base.Channel.bpPosRefundRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequestResponse> bpPosRefundRequestAsync(string user, string password, long saleReferenceId, long refundAmount)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpPosRefundRequestBody();
			inValue.Body.user = user;
			inValue.Body.password = password;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.refundAmount = refundAmount;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpPosRefundRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundToPANRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequest request)
		{
			return base.Channel.bpRefundToPANRequest(request);
		}
		
		public string bpRefundToPANRequest(string user, string password, long pan, long amount, long saleReferenceId, long terminalId, string mobileNo, long orderId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestBody();
			inValue.Body.user = user;
			inValue.Body.password = password;
			inValue.Body.pan = pan;
			inValue.Body.amount = amount;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.terminalId = terminalId;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.orderId = orderId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundToPANRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundToPANRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequest request)
		{
			return base.Channel.bpRefundToPANRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestResponse> bpRefundToPANRequestAsync(string user, string password, long pan, long amount, long saleReferenceId, long terminalId, string mobileNo, long orderId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundToPANRequestBody();
			inValue.Body.user = user;
			inValue.Body.password = password;
			inValue.Body.pan = pan;
			inValue.Body.amount = amount;
			inValue.Body.saleReferenceId = saleReferenceId;
			inValue.Body.terminalId = terminalId;
			inValue.Body.mobileNo = mobileNo;
			inValue.Body.orderId = orderId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundToPANRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpVerifyRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequest request)
		{
			return base.Channel.bpVerifyRequest(request);
		}
		
		public string bpVerifyRequest(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpVerifyRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpVerifyRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequest request)
		{
			return base.Channel.bpVerifyRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequestResponse> bpVerifyRequestAsync(long terminalId, string userName, string userPassword, long orderId, long saleOrderId, long saleReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpVerifyRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.saleOrderId = saleOrderId;
			inValue.Body.saleReferenceId = saleReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpVerifyRequestAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequestResponse Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundVerifyRequest(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequest request)
		{
			return base.Channel.bpRefundVerifyRequest(request);
		}
		
		public string bpRefundVerifyRequest(long terminalId, string userName, string userPassword, long orderId, long refundOrderId, long refundReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.refundOrderId = refundOrderId;
			inValue.Body.refundReferenceId = refundReferenceId;
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequestResponse retVal = ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundVerifyRequest(inValue);
			return retVal.Body.@return;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequestResponse> Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway.bpRefundVerifyRequestAsync(Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequest request)
		{
			return base.Channel.bpRefundVerifyRequestAsync(request);
		}
		
		public System.Threading.Tasks.Task<Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequestResponse> bpRefundVerifyRequestAsync(long terminalId, string userName, string userPassword, long orderId, long refundOrderId, long refundReferenceId)
		{
			Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequest inValue = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequest();
			inValue.Body = new Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.bpRefundVerifyRequestBody();
			inValue.Body.terminalId = terminalId;
			inValue.Body.userName = userName;
			inValue.Body.userPassword = userPassword;
			inValue.Body.orderId = orderId;
			inValue.Body.refundOrderId = refundOrderId;
			inValue.Body.refundReferenceId = refundReferenceId;
			return ((Elrarel.Payment.WebProviders.BehPardakhtIPGPayService.IPaymentGateway)(this)).bpRefundVerifyRequestAsync(inValue);
		}
		
	}
}
