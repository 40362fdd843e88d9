/*
 * Byte-backed identifiers for themed tree-view items, glyphs and branch, numbered 0 through 9.
 */
namespace Elrevia.Vcl
{
	public enum TThemedTreeview : byte
	{
		ttTreeviewDontCare = 0,
		ttTreeviewRoot = 1,
		ttItemNormal = 2,
		ttItemHot = 3,
		ttItemSelected = 4,
		ttItemDisabled = 5,
		ttItemSelectedNotFocus = 6,
		ttGlyphClosed = 7,
		ttGlyphOpened = 8,
		ttBranch = 9,
	}
}
