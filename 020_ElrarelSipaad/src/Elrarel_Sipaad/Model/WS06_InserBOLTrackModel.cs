/*
 * Track request that adds an integer event time and a GPS position.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS06_InserBOLTrackModel : BaseSipaad
	{

		public int EventTime { get; set; }
		public GPSCnt EventPosition { get; set; }
	}
}
