/*
 * Internal command kind selector with four values, 0 through 3.
 */
namespace Elrevia.Vcl
{
	internal enum TWHCommandType : byte
	{
		twhContext = 0,
		twhCommand = 1,
		twhContents = 2,
		twhQuit = 3,
	}
}
