/*
 * Response shape with status, message, trace code and state, all held as strings.
 */
using System;

namespace Elrarel.Sipaad.Model
{
	public class ResponseBOLCnt
	{
		public String ResponseStatus { get; set; }
		public String ResponseMessage { get; set; }
		public String TraceCode { get; set; }
		public String State { get; set; }
	}

}
