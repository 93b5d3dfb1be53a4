/*
 * StartRow is nullable, so an omitted query value serializes as null, while PostalCode defaults to
 * 0.
 */
namespace Elrarel.Sipaad.Model
{
	public class WS15_InquiryBOL_Model : BaseSipaad
	{
		public string FromDate { get; set; }
		public string ToDate { get; set; }
		public int? StartRow { get; set; }
		public int PostalCode { get; set; }

	}
}
