/*
 * Runtime type kind ordinals 0 to 17. TTypeKinds uses each ordinal as the bit position for the
 * kind of the same name.
 */
namespace Elrevia.Vcl
{
	public enum TTypeKind : byte
	{
		tkUnknown = 0,
		tkInteger = 1,
		tkChar = 2,
		tkEnumeration = 3,
		tkFloat = 4,
		tkString = 5,
		tkSet = 6,
		tkClass = 7,
		tkMethod = 8,
		tkWChar = 9,
		tkLString = 10,
		tkWString = 11,
		tkVariant = 12,
		tkArray = 13,
		tkRecord = 14,
		tkInterface = 15,
		tkInt64 = 16,
		tkDynArray = 17,
	}
}
