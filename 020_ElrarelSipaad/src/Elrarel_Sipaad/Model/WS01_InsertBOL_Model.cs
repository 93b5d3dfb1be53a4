/*
 * Insert request that adds a BOLCnt payload, an integer insert time and a GPS position to the
 * inherited credentials.
 */
using Elrarel.Sipaad.SipaadWebServices;
using System.Xml.Serialization;

namespace Elrarel.Sipaad.Model
{
	public class WS01_InsertBOL_Model : BaseSipaad
	{

		public BOLCnt bol { get; set; }
		public int InsertTime { get; set; }
		public GPSCnt InsertPosition { get; set; }
	}
}
