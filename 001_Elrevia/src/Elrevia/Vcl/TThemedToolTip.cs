/*
 * Byte-backed identifiers for themed tooltip parts. Standard and balloon styles each have normal,
 * link, title normal and title link, at 2 to 5 and 6 to 9; close states follow at 10 to 12.
 */
namespace Elrevia.Vcl
{
	public enum TThemedToolTip : byte
	{
		tttToolTipDontCare = 0,
		tttToolTipRoot = 1,
		tttStandardNormal = 2,
		tttStandardLink = 3,
		tttStandardTitleNormal = 4,
		tttStandardTitleLink = 5,
		tttBaloonNormal = 6,
		tttBaloonLink = 7,
		tttBaloonTitleNormal = 8,
		tttBaloonTitleLink = 9,
		tttCloseNormal = 10,
		tttCloseHot = 11,
		tttClosePressed = 12,
	}
}
