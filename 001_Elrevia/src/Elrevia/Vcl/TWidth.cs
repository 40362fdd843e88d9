/*
 * Int subrange from -2 to int.MaxValue. Only the bounds are named, so other values in range are
 * reached by casting.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TInt32Subrange(-2, 2147483647, typeof(int))]
	[TSubrange]
	public enum TWidth : int
	{
		MinValue = -2,
		MaxValue = 2147483647,
	}
}
