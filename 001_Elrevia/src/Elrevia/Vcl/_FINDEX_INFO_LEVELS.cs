/*
 * Find info level selector with values 0 and 1.
 */
namespace Elrevia.Vcl
{
	public enum _FINDEX_INFO_LEVELS : byte
	{
		FindExInfoStandard = 0,
		FindExInfoMaxInfoLevel = 1,
	}
}
