/*
 * The service layer deserializes a response containing ErrCode into this shape.
 */
namespace Elrarel.Sipaad.Model
{
	public  class ExceptionCnt
	{
		public int ErrCode { get; set; }
		public string ErrDesc { get; set; }
	}

}
