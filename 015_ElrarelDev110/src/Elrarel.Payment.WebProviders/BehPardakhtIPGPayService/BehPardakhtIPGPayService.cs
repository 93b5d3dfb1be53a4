namespace Elrarel.Payment.WebProviders.BehPardakhtIPGPayService
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="http://interfaces.core.sw.bps.com/", ConfigurationName="BehPardakhtIPGPayService.IPaymentGateway")]
	public interface IPaymentGateway
	{
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpRefundRequestResponse bpRefundRequest(bpRefundRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpRefundRequestResponse> bpRefundRequestAsync(bpRefundRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpSaleReferenceIdRequestResponse bpSaleReferenceIdRequest(bpSaleReferenceIdRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpSaleReferenceIdRequestResponse> bpSaleReferenceIdRequestAsync(bpSaleReferenceIdRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpRefundToPANRequestV2Response bpRefundToPANRequestV2(bpRefundToPANRequestV2 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpRefundToPANRequestV2Response> bpRefundToPANRequestV2Async(bpRefundToPANRequestV2 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpDynamicPayRequestResponse bpDynamicPayRequest(bpDynamicPayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpDynamicPayRequestResponse> bpDynamicPayRequestAsync(bpDynamicPayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpInquiryRequestResponse bpInquiryRequest(bpInquiryRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpInquiryRequestResponse> bpInquiryRequestAsync(bpInquiryRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpSettleRequestResponse bpSettleRequest(bpSettleRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpSettleRequestResponse> bpSettleRequestAsync(bpSettleRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpVerifySettleRequestResponse bpVerifySettleRequest(bpVerifySettleRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpVerifySettleRequestResponse> bpVerifySettleRequestAsync(bpVerifySettleRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpRefundRequestV2Response bpRefundRequestV2(bpRefundRequestV2 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpRefundRequestV2Response> bpRefundRequestV2Async(bpRefundRequestV2 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		[return: System.ServiceModel.MessageParameterAttribute(Name="return")]
		sohResponse soh(soh request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<sohResponse> sohAsync(soh request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpChargePayRequestResponse bpChargePayRequest(bpChargePayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpChargePayRequestResponse> bpChargePayRequestAsync(bpChargePayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpCumulativeDynamicPayRequestResponse bpCumulativeDynamicPayRequest(bpCumulativeDynamicPayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpCumulativeDynamicPayRequestResponse> bpCumulativeDynamicPayRequestAsync(bpCumulativeDynamicPayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpPayRequestResponse bpPayRequest(bpPayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpPayRequestResponse> bpPayRequestAsync(bpPayRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpRefundInquiryRequestResponse bpRefundInquiryRequest(bpRefundInquiryRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpRefundInquiryRequestResponse> bpRefundInquiryRequestAsync(bpRefundInquiryRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpReversalRequestResponse bpReversalRequest(bpReversalRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpReversalRequestResponse> bpReversalRequestAsync(bpReversalRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpPosRefundRequestResponse bpPosRefundRequest(bpPosRefundRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpPosRefundRequestResponse> bpPosRefundRequestAsync(bpPosRefundRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpRefundToPANRequestResponse bpRefundToPANRequest(bpRefundToPANRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpRefundToPANRequestResponse> bpRefundToPANRequestAsync(bpRefundToPANRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpVerifyRequestResponse bpVerifyRequest(bpVerifyRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpVerifyRequestResponse> bpVerifyRequestAsync(bpVerifyRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		bpRefundVerifyRequestResponse bpRefundVerifyRequest(bpRefundVerifyRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
		System.Threading.Tasks.Task<bpRefundVerifyRequestResponse> bpRefundVerifyRequestAsync(bpRefundVerifyRequest request);
	}
}
