/*
 * Thread entry callback that takes a pointer-sized parameter and returns an int.
 */
namespace Elrevia.Vcl
{
	public delegate int TThreadStartRoutine(nint lpThreadParameter);
}
