using System.Collections.Generic;

namespace Elrarel.Sipaad.Model
{
	/// <summary>
	/// Adds plate fields and a list of driver national codes; the codes are ints and go out as JSON
	/// numbers, so leading zeros are lost.
	/// </summary>
	public class WS23_UpdateFrighterDriverModel : BaseSipaad
	{
		public string PlaqueType { get; set; }
		public string PlaqueID { get; set; }
		public int PlaqueSN { get; set; }
		public List<int> DriverNationalCodes { get; set; }
	}
}
