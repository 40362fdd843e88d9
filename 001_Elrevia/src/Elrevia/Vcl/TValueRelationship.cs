/*
 * Signed byte subrange -1 to 1. Only the bounds are named, but 0 is also a valid value inside the
 * range.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TSubrange]
	[TInt32Subrange(-1, 1, typeof(sbyte))]
	public enum TValueRelationship : sbyte
	{
		MinValue = -1,
		MaxValue = 1,
	}
}
