/*
 * Callback that receives a line number and returns a bool.
 */
namespace mscriptexec
{
	public delegate bool TRunScriptCallback(int Line);
}
