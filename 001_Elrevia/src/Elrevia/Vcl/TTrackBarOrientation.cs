/*
 * Track bar orientation: horizontal 0 or vertical 1.
 */
namespace Elrevia.Vcl
{
	public enum TTrackBarOrientation : byte
	{
		trHorizontal = 0,
		trVertical = 1,
	}
}
