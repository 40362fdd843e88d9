/*
 * Byte-backed identifiers for themed start-panel parts. The arrow and log-off button members each
 * run normal, hot, pressed in consecutive values, at 4 to 6 and 12 to 14.
 */
namespace Elrevia.Vcl
{
	public enum TThemedStartPanel : byte
	{
		tspStartPanelDontCare = 0,
		tspStartPanelRoot = 1,
		tspUserPane = 2,
		tspMorePrograms = 3,
		tspMoreProgramsArrowNormal = 4,
		tspMoreProgramsArrowHot = 5,
		tspMoreProgramsArrowPressed = 6,
		tspProgList = 7,
		tspProgListSeparator = 8,
		tspPlacesList = 9,
		tspPlacesListSeparator = 10,
		tspLogOff = 11,
		tspLogOffButtonsNormal = 12,
		tspLogOffButtonsHot = 13,
		tspLogOffButtonsPressed = 14,
		tspUserPicture = 15,
		tspPreview = 16,
	}
}
