/*
 * Plate-based inquiry that adds plate type, plate ID and serial number.
 */
using System;

namespace Elrarel.Sipaad.Model
{
	public class WS15_InquiryBOLModel : BaseSipaad
	{
		public String PlaqueType { get; set; }
		public String PlaqueID { get; set; }
		public int PlaqueSN { get; set; }
	}
}
