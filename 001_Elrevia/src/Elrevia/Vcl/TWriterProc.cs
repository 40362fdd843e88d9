/*
 * Callback that receives a TWriter to write through.
 */
namespace Elrevia.Vcl
{
	public delegate void TWriterProc(TWriter Writer);
}
