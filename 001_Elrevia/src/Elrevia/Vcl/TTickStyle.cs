/*
 * Tick style choices as byte values: none 0, automatic 1, manual 2.
 */
namespace Elrevia.Vcl
{
	public enum TTickStyle : byte
	{
		tsNone = 0,
		tsAuto = 1,
		tsManual = 2,
	}
}
