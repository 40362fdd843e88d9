/*
 * Search operation selector with values 0 to 3.
 */
namespace Elrevia.Vcl
{
	public enum _FINDEX_SEARCH_OPS : byte
	{
		FindExSearchNameMatch = 0,
		FindExSearchLimitToDirectories = 1,
		FindExSearchLimitToDevices = 2,
		FindExSearchMaxSearchOp = 3,
	}
}
