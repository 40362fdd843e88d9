/*
 * Byte-backed identifiers for themed tray-notify backgrounds, 0 through 3.
 */
namespace Elrevia.Vcl
{
	public enum TThemedTrayNotify : byte
	{
		ttnTrayNotifyDontCare = 0,
		ttnTrayNotifyRoot = 1,
		ttnBackground = 2,
		ttnAnimBackground = 3,
	}
}
