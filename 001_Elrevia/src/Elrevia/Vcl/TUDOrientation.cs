/*
 * Up-down orientation: horizontal 0 or vertical 1.
 */
namespace Elrevia.Vcl
{
	public enum TUDOrientation : byte
	{
		udHorizontal = 0,
		udVertical = 1,
	}
}
