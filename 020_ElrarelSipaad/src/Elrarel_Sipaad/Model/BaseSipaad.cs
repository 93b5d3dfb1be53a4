/*
 * Holds the credential fields that every request model inherits; the service layer overwrites them
 * before each post.
 */
namespace Elrarel.Sipaad.Model
{
	public class BaseSipaad
	{

		public string CompanyCode { get; set; }
		public int Salt { get; set; }
		public string HashedValue { get; set; }

	}


}
