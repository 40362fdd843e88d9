/*
 * Undock handler. Allow is passed by ref, so the handler can write back its answer for moving
 * Client to NewTarget.
 */
namespace Elrevia.Vcl
{
	public delegate void TUnDockEvent(object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);
}
