/*
 * Same numbering as the page identifiers: values 2 to 17 give normal, hot, pressed and disabled
 * for up, down, horizontal up and horizontal down spin buttons.
 */
namespace Elrevia.Vcl
{
	public enum TThemedSpin : byte
	{
		tsSpinDontCare = 0,
		tsSpinRoot = 1,
		tsUpNormal = 2,
		tsUpHot = 3,
		tsUpPressed = 4,
		tsUpDisabled = 5,
		tsDownNormal = 6,
		tsDownHot = 7,
		tsDownPressed = 8,
		tsDownDisabled = 9,
		tsUpHorzNormal = 10,
		tsUpHorzHot = 11,
		tsUpHorzPressed = 12,
		tsUpHorzDisabled = 13,
		tsDownHorzNormal = 14,
		tsDownHorzHot = 15,
		tsDownHorzPressed = 16,
		tsDownHorzDisabled = 17,
	}
}
