/*
 * Vertical alignment: top 0, bottom 1, center 2. TTopBottom covers only 0 and 1.
 */
namespace Elrevia.Vcl
{
	public enum TVerticalAlignment : byte
	{
		taAlignTop = 0,
		taAlignBottom = 1,
		taVerticalCenter = 2,
	}
}
