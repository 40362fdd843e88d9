/*
 * Tool button states as plain ordinals 0 to 7, one value per state, not bit flags.
 */
namespace Elrevia.Vcl
{
	public enum TToolButtonState : byte
	{
		tbsChecked = 0,
		tbsPressed = 1,
		tbsEnabled = 2,
		tbsHidden = 3,
		tbsIndeterminate = 4,
		tbsWrap = 5,
		tbsEllipses = 6,
		tbsMarked = 7,
	}
}
