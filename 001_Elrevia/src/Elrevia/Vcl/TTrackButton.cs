/*
 * Button choice: right 0 or left 1.
 */
namespace Elrevia.Vcl
{
	public enum TTrackButton : byte
	{
		tbRightButton = 0,
		tbLeftButton = 1,
	}
}
