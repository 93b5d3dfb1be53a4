/*
 * Key/Value pair that the controller's goods import deserializes into; it is internal to this
 * assembly.
 */
namespace Elrarel.Sipaad.Model
{
	class WS33_GetBaseInfoPackingTypeModel
	{
		public int Key { get; set; }
		public string Value { get; set; }
	}
}
