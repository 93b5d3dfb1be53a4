/*
 * Start request that adds an integer start time and a GPS position.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS03_StartBOLModel : BaseSipaad
	{
		public int StartTime { get; set; }
		public GPSCnt StartPosition { get; set; }

	}
}
