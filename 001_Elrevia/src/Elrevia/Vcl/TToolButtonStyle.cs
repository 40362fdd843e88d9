/*
 * Tool button styles as byte ordinals 0 through 4.
 */
namespace Elrevia.Vcl
{
	public enum TToolButtonStyle : byte
	{
		tbsButton = 0,
		tbsCheck = 1,
		tbsDropDown = 2,
		tbsSeparator = 3,
		tbsDivider = 4,
	}
}
