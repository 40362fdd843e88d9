/*
 * Two-value byte enum that selects show (0) or hide (1).
 */
namespace Elrevia.Vcl
{
	public enum TTimerMode : byte
	{
		tmShow = 0,
		tmHide = 1,
	}
}
