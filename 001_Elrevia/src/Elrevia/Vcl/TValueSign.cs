/*
 * Signed byte subrange -1 to 1. The unnamed 0 is valid between MinValue and MaxValue.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TSubrange]
	[TInt32Subrange(-1, 1, typeof(sbyte))]
	public enum TValueSign : sbyte
	{
		MinValue = -1,
		MaxValue = 1,
	}
}
