/*
 * Four comparison outcomes as 0 to 3: equal, less than, greater than, not equal.
 */
namespace Elrevia.Vcl
{
	public enum TVariantRelationship : byte
	{
		vrEqual = 0,
		vrLessThan = 1,
		vrGreaterThan = 2,
		vrNotEqual = 3,
	}
}
