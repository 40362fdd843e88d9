/*
 * Message handler that takes the message by ref, so changes to its fields reach the caller.
 */
namespace Elrevia.Vcl
{
	public delegate void TWndMethod(ref TMessage Message);
}
