/*
 * Five thread priority levels, ordered lowest to highest as 0 through 4.
 */
namespace Elrevia.Vcl
{
	public enum TThreadPriority : byte
	{
		tpLowest = 0,
		tpLower = 1,
		tpNormal = 2,
		tpHigher = 3,
		tpHighest = 4,
	}
}
