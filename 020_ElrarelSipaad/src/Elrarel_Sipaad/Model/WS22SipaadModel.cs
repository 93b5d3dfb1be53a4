/*
 * Adds no fields, so a request carries only the inherited credentials.
 */
namespace Elrarel.Sipaad.Model
{
	public class WS22_GetSystemOptionsModel : BaseSipaad
	{

	}
}
