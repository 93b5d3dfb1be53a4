/*
 * An internal class that declares no members.
 */
namespace Elrarel.Sipaad.Model
{
	class WS31_GetBaseInfoGoodTypeModel
	{
	}
}
