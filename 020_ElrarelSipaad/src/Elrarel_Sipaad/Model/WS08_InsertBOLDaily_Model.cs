/*
 * Daily insert request that adds a BOLDailyCnt payload, an integer insert time and a position.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS08_InsertBOLDaily_Model: BaseSipaad
	{
		public BOLDailyCnt bol { get; set; }
		public int InsertTime { get; set; }
		public GPSCnt InsertPosition { get; set; }
	}
}
