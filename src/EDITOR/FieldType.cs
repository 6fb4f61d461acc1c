/*
 * Editor field kinds, numbered by position from None at 0 to Prefab at 8.
 */
namespace CyreLor.EDITOR
{
	public enum FieldType {
		None,
		Requirement,
		Vector,
		Price,
		Sprite,
		Collection,
		Label,
		Grades,
		Prefab
	}
}
