/*
 * Byte-backed identifiers for themed task-band parts, numbered 0 through 4.
 */
namespace Elrevia.Vcl
{
	public enum TThemedTaskBand : byte
	{
		ttbTaskBandDontCare = 0,
		ttbTaskBandRoot = 1,
		ttbGroupCount = 2,
		ttbFlashButton = 3,
		ttpFlashButtonGroupMenu = 4,
	}
}
