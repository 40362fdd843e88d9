/*
 * Byte-backed identifiers for themed progress bar and chunk parts, horizontal and vertical.
 */
namespace Elrevia.Vcl
{
	public enum TThemedProgress : byte
	{
		tpProgressDontCare = 0,
		tpProgressRoot = 1,
		tpBar = 2,
		tpBarVert = 3,
		tpChunk = 4,
		tpChunkVert = 5,
	}
}
