/*
 * Undo action name identifiers, 0 through 5.
 */
namespace Elrevia.Vcl
{
	public enum UNDONAMEID : byte
	{
		UID_UNKNOWN = 0,
		UID_TYPING = 1,
		UID_DELETE = 2,
		UID_DRAGDROP = 3,
		UID_CUT = 4,
		UID_PASTE = 5,
	}
}
