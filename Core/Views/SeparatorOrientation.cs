/*
 * Two single-value enums: a separator orientation and a stroke type.
 */
namespace Core.Views
{
	public enum SeparatorOrientation
	{
		Horizontal
	}

	public enum StrokeType
	{
		Solid
	}
}
