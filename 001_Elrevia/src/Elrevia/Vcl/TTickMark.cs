/*
 * Tick mark placement as byte values: bottom-right 0, top-left 1, both 2.
 */
namespace Elrevia.Vcl
{
	public enum TTickMark : byte
	{
		tmBottomRight = 0,
		tmTopLeft = 1,
		tmBoth = 2,
	}
}
