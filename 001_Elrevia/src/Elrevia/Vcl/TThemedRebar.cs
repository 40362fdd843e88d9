/*
 * Byte-backed identifiers for themed rebar parts. Band states take 4 to 9, and chevrons run
 * normal, hot, pressed and disabled twice: horizontal from 10 and vertical from 14.
 */
namespace Elrevia.Vcl
{
	public enum TThemedRebar : byte
	{
		trRebarDontCare = 0,
		trRebarRoot = 1,
		trGripper = 2,
		trGripperVert = 3,
		trBandNormal = 4,
		trBandHot = 5,
		trBandPressed = 6,
		trBandDisabled = 7,
		trBandChecked = 8,
		trBandHotChecked = 9,
		trChevronNormal = 10,
		trChevronHot = 11,
		trChevronPressed = 12,
		trChevronDisabled = 13,
		trChevronVertNormal = 14,
		trChevronVertHot = 15,
		trChevronVertPressed = 16,
		trChevronVertDisabled = 17,
	}
}
