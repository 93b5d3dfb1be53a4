namespace Elrarel.Payment.WebProviders.ParsianPGWBillPaymentServices
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService", ConfigurationName="ParsianPGWBillPaymentServices.BillServiceSoap")]
	public interface BillServiceSoap
	{
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/BillPaymentRequest", ReplyAction="*")]
		BillPaymentRequestResponse BillPaymentRequest(BillPaymentRequestRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/BillPaymentRequest", ReplyAction="*")]
		System.Threading.Tasks.Task<BillPaymentRequestResponse> BillPaymentRequestAsync(BillPaymentRequestRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/BillPaymentRequestWithDiscount", ReplyAction="*")]
		BillPaymentRequestWithDiscountResponse BillPaymentRequestWithDiscount(BillPaymentRequestWithDiscountRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/BillPaymentRequestWithDiscount", ReplyAction="*")]
		System.Threading.Tasks.Task<BillPaymentRequestWithDiscountResponse> BillPaymentRequestWithDiscountAsync(BillPaymentRequestWithDiscountRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/BatchBillPaymentRequest", ReplyAction="*")]
		BatchBillPaymentRequestResponse BatchBillPaymentRequest(BatchBillPaymentRequestRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/BatchBillPaymentRequest", ReplyAction="*")]
		System.Threading.Tasks.Task<BatchBillPaymentRequestResponse> BatchBillPaymentRequestAsync(BatchBillPaymentRequestRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/GetBatchBillInfo", ReplyAction="*")]
		GetBatchBillInfoResponse GetBatchBillInfo(GetBatchBillInfoRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/GetBatchBillInfo", ReplyAction="*")]
		System.Threading.Tasks.Task<GetBatchBillInfoResponse> GetBatchBillInfoAsync(GetBatchBillInfoRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/GetBillInfo", ReplyAction="*")]
		GetBillInfoResponse GetBillInfo(GetBillInfoRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/GetBillInfo", ReplyAction="*")]
		System.Threading.Tasks.Task<GetBillInfoResponse> GetBillInfoAsync(GetBillInfoRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/GetBillInfoData", ReplyAction="*")]
		GetBillInfoDataResponse GetBillInfoData(GetBillInfoDataRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Bill/BillService/GetBillInfoData", ReplyAction="*")]
		System.Threading.Tasks.Task<GetBillInfoDataResponse> GetBillInfoDataAsync(GetBillInfoDataRequest request);
	}
}
