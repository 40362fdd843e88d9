/*
 * Parameterless callback that returns nothing.
 */
namespace Elrevia.Vcl
{
	public delegate void TUpdateActnMenusProc();
}
