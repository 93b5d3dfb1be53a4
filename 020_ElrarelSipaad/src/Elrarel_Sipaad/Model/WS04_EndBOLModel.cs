/*
 * End request that adds integer end time, receipt time and receipt number, plus a GPS position.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS04_EndBOLModel : BaseSipaad
	{
		public int EndTime { get; set; }
		public int ReciptTime { get; set; }
		public int ReciptNo { get; set; }
		public GPSCnt EndPosition { get; set; }
	}
}
