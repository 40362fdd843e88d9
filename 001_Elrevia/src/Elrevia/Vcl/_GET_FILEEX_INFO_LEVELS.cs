/*
 * File info level selector with values 0 and 1.
 */
namespace Elrevia.Vcl
{
	public enum _GET_FILEEX_INFO_LEVELS : byte
	{
		GetFileExInfoStandard = 0,
		GetFileExMaxInfoLevel = 1,
	}
}
