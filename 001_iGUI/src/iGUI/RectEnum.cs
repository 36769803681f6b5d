/*
 * Names the four Rect measures: width, height, left and top.
 */
namespace iGUI
{
	public enum RectEnum
	{
		Width,
		Height,
		Left,
		Top
	}
}
