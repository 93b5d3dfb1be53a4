namespace Elrarel.Payment.WebProviders.ParsianPGWReversalServices
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService", ConfigurationName="ParsianPGWReversalServices.ReversalServiceSoap")]
	public interface ReversalServiceSoap
	{
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService/ReversalRequest", ReplyAction="*")]
		ReversalRequestResponse ReversalRequest(ReversalRequestRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://pec.Shaparak.ir/NewIPGServices/Reversal/ReversalService/ReversalRequest", ReplyAction="*")]
		System.Threading.Tasks.Task<ReversalRequestResponse> ReversalRequestAsync(ReversalRequestRequest request);
	}
}
