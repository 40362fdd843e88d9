/*
 * Transparency mode: automatic 0 or fixed 1.
 */
namespace Elrevia.Vcl
{
	public enum TTransparentMode : byte
	{
		tmAuto = 0,
		tmFixed = 1,
	}
}
