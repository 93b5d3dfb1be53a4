/*
 * MobileNo is an Int64, so it is sent as a JSON number and leading zeros are dropped.
 */
using System;

namespace Elrarel.Sipaad.Model
{
	public class WS21_GetRegisterUserInfoModel : BaseSipaad
	{
		public String NaCode { get; set; }
		public Int64 MobileNo { get; set; }
		public byte Type { get; set; }

	}
}
