/*
 * Up-down changing handler. AllowChange is passed by ref, so the handler can write its answer
 * back.
 */
namespace Elrevia.Vcl
{
	public delegate void TUDChangingEvent(object Sender, ref bool AllowChange);
}
