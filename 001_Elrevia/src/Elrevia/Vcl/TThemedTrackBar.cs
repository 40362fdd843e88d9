/*
 * Byte-backed identifiers for themed trackbar parts. Tracks sit at 2 and 3, thumb variants follow
 * in runs of five states, and tic marks end the list at 34 and 35.
 */
namespace Elrevia.Vcl
{
	public enum TThemedTrackBar : byte
	{
		ttbTrackBarDontCare = 0,
		ttbTrackBarRoot = 1,
		ttbTrack = 2,
		ttbTrackVert = 3,
		/// <summary>
		/// Thumb runs (plain, bottom, top, vert, left, right) start at 4, 9, 14, 19, 24 and 29,
		/// each ordered normal, hot, pressed, focused, disabled. For example, top pressed is 14 + 2
		/// = 16.
		/// </summary>
		ttbThumbNormal = 4,
		ttbThumbHot = 5,
		ttbThumbPressed = 6,
		ttbThumbFocused = 7,
		ttbThumbDisabled = 8,
		ttbThumbBottomNormal = 9,
		ttbThumbBottomHot = 10,
		ttbThumbBottomPressed = 11,
		ttbThumbBottomFocused = 12,
		ttbThumbBottomDisabled = 13,
		ttbThumbTopNormal = 14,
		ttbThumbTopHot = 15,
		ttbThumbTopPressed = 16,
		ttbThumbTopFocused = 17,
		ttbThumbTopDisabled = 18,
		ttbThumbVertNormal = 19,
		ttbThumbVertHot = 20,
		ttbThumbVertPressed = 21,
		ttbThumbVertFocused = 22,
		ttbThumbVertDisabled = 23,
		ttbThumbLeftNormal = 24,
		ttbThumbLeftHot = 25,
		ttbThumbLeftPressed = 26,
		ttbThumbLeftFocused = 27,
		ttbThumbLeftDisabled = 28,
		ttbThumbRightNormal = 29,
		ttbThumbRightHot = 30,
		ttbThumbRightPressed = 31,
		ttbThumbRightFocused = 32,
		ttbThumbRightDisabled = 33,
		ttbThumbTics = 34,
		ttbThumbTicsVert = 35,
	}
}
