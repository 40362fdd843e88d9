/*
 * Two-value subrange 0..1 of TVerticalAlignment, whose member names match that enum's first two
 * members.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TSubrange]
	[TUInt32Subrange(0u, 1u, typeof(TVerticalAlignment))]
	public enum TTopBottom : byte
	{
		taAlignTop = 0,
		taAlignBottom = 1,
	}
}
