/*
 * Response shapes for deserializing a received list: a status and message, a count, a page size
 * and a list of detail records. Each detail record carries sender, receiver, loading and
 * offloading addresses, city IDs and postal codes, plus cost and tax amounts held as Int32. It
 * also carries the plate, issue date, state and trace code.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Sipaad.Model
{
	public class BOLReciveCNT_Model
	{
		public String ResponseStatus { get; set; }
		public String ResponseMessage { get; set; }
		public Int32 BolCount { get; set; }
		public Int32 PageSize { get; set; }
		/// <summary>
		/// The property shares its type's name, so the JSON key for the list is BolReciveDetail.
		/// </summary>
		public List<BolReciveDetail> BolReciveDetail { get; set; }
	}

	public class BolReciveDetail
	{
		public int CompanyCommission { get; set; }
		public string Description { get; set; }
		public int Freightage { get; set; }
		public int FreightageTax { get; set; }
		public int ITServiceCost { get; set; }
		public int InfoServiceCost { get; set; }
		public int InsuranceCosts { get; set; }
		public int IsBeton { get; set; }
		public int IsFridge { get; set; }
		public DateTime IssueDate { get; set; }
		public string LoadingPlaceAddress { get; set; }
		public int LoadingPlaceCityID { get; set; }
		public string LoadingPlacePostalCode { get; set; }
		public string OffLoadingPlaceAddress { get; set; }
		public int OffLoadingPlaceCityID { get; set; }
		public string OffLoadingPlacePostalCode { get; set; }
		public string Plaque { get; set; }
		public int PreFreightage { get; set; }
		public string RecieverAddress { get; set; }
		public int RecieverCityID { get; set; }
		public string RecieverLastName { get; set; }
		public string RecieverName { get; set; }
		public string RecieverPostalCode { get; set; }
		public int RecieverType { get; set; }
		public string SenderAddress { get; set; }
		public int SenderCityID { get; set; }
		public string SenderLastName { get; set; }
		public string SenderName { get; set; }
		public string SenderPostalCode { get; set; }
		public int SenderType { get; set; }
		public int SerialNo { get; set; }
		public int State { get; set; }
		public int Tax { get; set; }
		public int TotalAmountPayment { get; set; }
		/// <summary>
		/// TraceCode is a string here and State an int, while ResponseBOLCnt holds both as strings.
		/// </summary>
		public string TraceCode { get; set; }
	}


}
