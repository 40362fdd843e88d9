/*
 * Byte-backed identifiers for themed list-view parts and item states, numbered densely from 0
 * through 10.
 */
namespace Elrevia.Vcl
{
	public enum TThemedListview : byte
	{
		tlListviewDontCare = 0,
		tlListviewRoot = 1,
		tlListItemNormal = 2,
		tlListItemHot = 3,
		tlListItemSelected = 4,
		tlListItemDisabled = 5,
		tlListItemSelectedNotFocus = 6,
		tlListGroup = 7,
		tlListDetail = 8,
		tlListSortDetail = 9,
		tlEmptyText = 10,
	}
}
