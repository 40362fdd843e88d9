/*
 * Tile direction choice: horizontal 0 or vertical 1.
 */
namespace Elrevia.Vcl
{
	public enum TTileMode : byte
	{
		tbHorizontal = 0,
		tbVertical = 1,
	}
}
