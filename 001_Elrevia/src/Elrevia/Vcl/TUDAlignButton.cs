/*
 * Up-down button alignment: left 0 or right 1.
 */
namespace Elrevia.Vcl
{
	public enum TUDAlignButton : byte
	{
		udLeft = 0,
		udRight = 1,
	}
}
