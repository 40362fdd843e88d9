/*
 * Byte-backed identifiers for themed status-bar panes and grippers, 0 through 4.
 */
namespace Elrevia.Vcl
{
	public enum TThemedStatus : byte
	{
		tsStatusDontCare = 0,
		tsStatusRoot = 1,
		tsPane = 2,
		tsGripperPane = 3,
		tsGripper = 4,
	}
}
