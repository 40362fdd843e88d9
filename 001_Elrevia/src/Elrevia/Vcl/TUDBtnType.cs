/*
 * Up-down button identity: next 0 or previous 1.
 */
namespace Elrevia.Vcl
{
	public enum TUDBtnType : byte
	{
		btNext = 0,
		btPrev = 1,
	}
}
