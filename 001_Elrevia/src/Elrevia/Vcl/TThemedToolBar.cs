/*
 * Byte-backed identifiers for themed toolbar parts. After the 0 and 1 entries, each part kind
 * takes a run of six consecutive values in the order normal, hot, pressed, disabled, checked,
 * checked-hot.
 */
namespace Elrevia.Vcl
{
	public enum TThemedToolBar : byte
	{
		ttbToolBarDontCare = 0,
		ttbToolBarRoot = 1,
		/// <summary>
		/// Runs start at 2, 8, 14, 20, 26 and 32, so a state's value is its run start plus its
		/// offset. For example, split-button pressed is 14 + 2 = 16.
		/// </summary>
		ttbButtonNormal = 2,
		ttbButtonHot = 3,
		ttbButtonPressed = 4,
		ttbButtonDisabled = 5,
		ttbButtonChecked = 6,
		ttbButtonCheckedHot = 7,
		ttbDropDownButtonNormal = 8,
		ttbDropDownButtonHot = 9,
		ttbDropDownButtonPressed = 10,
		ttbDropDownButtonDisabled = 11,
		ttbDropDownButtonChecked = 12,
		ttbDropDownButtonCheckedHot = 13,
		ttbSplitButtonNormal = 14,
		ttbSplitButtonHot = 15,
		ttbSplitButtonPressed = 16,
		ttbSplitButtonDisabled = 17,
		ttbSplitButtonChecked = 18,
		ttbSplitButtonCheckedHot = 19,
		ttbSplitButtonDropDownNormal = 20,
		ttbSplitButtonDropDownHot = 21,
		ttbSplitButtonDropDownPressed = 22,
		ttbSplitButtonDropDownDisabled = 23,
		ttbSplitButtonDropDownChecked = 24,
		ttbSplitButtonDropDownCheckedHot = 25,
		/// <summary>
		/// Horizontal separators take 26 to 31 and vertical ones 32 to 37, in the same state order
		/// as the buttons.
		/// </summary>
		ttbSeparatorNormal = 26,
		ttbSeparatorHot = 27,
		ttbSeparatorPressed = 28,
		ttbSeparatorDisabled = 29,
		ttbSeparatorChecked = 30,
		ttbSeparatorCheckedHot = 31,
		ttbSeparatorVertNormal = 32,
		ttbSeparatorVertHot = 33,
		ttbSeparatorVertPressed = 34,
		ttbSeparatorVertDisabled = 35,
		ttbSeparatorVertChecked = 36,
		ttbSeparatorVertCheckedHot = 37,
	}
}
