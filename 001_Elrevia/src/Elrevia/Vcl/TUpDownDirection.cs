/*
 * Up-down direction as byte values: none 0, up 1, down 2.
 */
namespace Elrevia.Vcl
{
	public enum TUpDownDirection : byte
	{
		updNone = 0,
		updUp = 1,
		updDown = 2,
	}
}
