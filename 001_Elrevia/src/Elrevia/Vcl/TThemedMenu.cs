/*
 * Byte-backed identifiers for themed menu parts and item states, numbered densely from 0 through
 * 9.
 */
namespace Elrevia.Vcl
{
	public enum TThemedMenu : byte
	{
		tmMenuDontCare = 0,
		tmMenuRoot = 1,
		tmMenuItemNormal = 2,
		tmMenuItemSelected = 3,
		tmMenuItemDemoted = 4,
		tmMenuDropDown = 5,
		tmMenuBarItem = 6,
		tmMenuBarDropDown = 7,
		tmChevron = 8,
		tmSeparator = 9,
	}
}
