/*
 * Window state as 0 to 2: normal, minimized or maximized.
 */
namespace Elrevia.Vcl
{
	public enum TWindowState : byte
	{
		wsNormal = 0,
		wsMinimized = 1,
		wsMaximized = 2,
	}
}
