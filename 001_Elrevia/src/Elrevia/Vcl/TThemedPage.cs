/*
 * Byte-backed identifiers for themed page up/down buttons. Values 2 to 17 run through normal, hot,
 * pressed and disabled, in that order, for up, down, horizontal up and horizontal down.
 */
namespace Elrevia.Vcl
{
	public enum TThemedPage : byte
	{
		tpPageDontCare = 0,
		tpPageRoot = 1,
		tpUpNormal = 2,
		tpUpHot = 3,
		tpUpPressed = 4,
		tpUpDisabled = 5,
		tpDownNormal = 6,
		tpDownHot = 7,
		tpDownPressed = 8,
		tpDownDisabled = 9,
		tpUpHorzNormal = 10,
		tpUpHorzHot = 11,
		tpUpHorzPressed = 12,
		tpUpHorzDisabled = 13,
		tpDownHorzNormal = 14,
		tpDownHorzHot = 15,
		tpDownHorzPressed = 16,
		tpDownHorzDisabled = 17,
	}
}
