/*
 * Cancel request that adds an integer cancel time and a GPS position.
 */
using Elrarel.Sipaad.SipaadWebServices;

namespace Elrarel.Sipaad.Model
{
	public class WS05_CancelBOLModel : BaseSipaad
	{

		public int CancelTime { get; set; }
		public GPSCnt CancelPosition { get; set; }

	}
}
