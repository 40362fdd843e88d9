/*
 * Callback shape that takes no arguments and returns nothing.
 */
namespace Elrevia.Vcl
{
	public delegate void TThreadMethod();
}
