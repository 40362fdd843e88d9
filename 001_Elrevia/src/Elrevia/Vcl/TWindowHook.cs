/*
 * Hook that takes a message by ref and returns a bool.
 */
namespace Elrevia.Vcl
{
	public delegate bool TWindowHook(ref TMessage Message);
}
