/*
 * CancelPosision keeps that spelling because Newtonsoft uses the property name as the JSON key.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS09_CancelBOLDailyModel : BaseSipaad
	{
		public int CancelTime { get; set; }
		public GPSCnt CancelPosision { get; set; }
		public string BOLDailyTraceCode { get; set; }
	}
}
