namespace Elrarel.Payment.WebProviders.ParsianPGWConfirmPaymentServices
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService", ConfigurationName="ParsianPGWConfirmPaymentServices.ConfirmServiceSoap")]
	public interface ConfirmServiceSoap
	{
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService/ConfirmPayment", ReplyAction="*")]
		ConfirmPaymentResponse ConfirmPayment(ConfirmPaymentRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService/ConfirmPayment", ReplyAction="*")]
		System.Threading.Tasks.Task<ConfirmPaymentResponse> ConfirmPaymentAsync(ConfirmPaymentRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService/ConfirmPaymentWithAddData", ReplyAction="*")]
		ConfirmPaymentWithAddDataResponse ConfirmPaymentWithAddData(ConfirmPaymentWithAddDataRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService/ConfirmPaymentWithAddData", ReplyAction="*")]
		System.Threading.Tasks.Task<ConfirmPaymentWithAddDataResponse> ConfirmPaymentWithAddDataAsync(ConfirmPaymentWithAddDataRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService/ConfirmPaymentWithAmount", ReplyAction="*")]
		ConfirmPaymentWithAmountResponse ConfirmPaymentWithAmount(ConfirmPaymentWithAmountRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Confirm/ConfirmService/ConfirmPaymentWithAmount", ReplyAction="*")]
		System.Threading.Tasks.Task<ConfirmPaymentWithAmountResponse> ConfirmPaymentWithAmountAsync(ConfirmPaymentWithAmountRequest request);
	}
}
