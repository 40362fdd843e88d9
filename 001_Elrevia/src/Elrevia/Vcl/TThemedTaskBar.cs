/*
 * Byte-backed identifiers for themed taskbar parts, with only three values, 0 to 2.
 */
namespace Elrevia.Vcl
{
	public enum TThemedTaskBar : byte
	{
		ttTaskBarDontCare = 0,
		ttTaskBarRoot = 1,
		ttbTimeNormal = 2,
	}
}
