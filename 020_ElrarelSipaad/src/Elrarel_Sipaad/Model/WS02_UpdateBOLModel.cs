/*
 * Update request that adds a BOLCnt payload, an integer update time and a GPS position.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS02_UpdateBOLModel : BaseSipaad
	{
		public BOLCnt bol { get; set; }
		public int UpdateTime { get; set; }
		public GPSCnt UpdatePosition { get; set; }

	}
}
