/*
 * Themed list view values: DontCare 0, Root 1, five list item states from 2 to 6, then the group,
 * detail, sort detail and empty-text parts.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedListview : byte {
		tlListviewDontCare = 0x0,
		tlListviewRoot = 0x1,
		tlListItemNormal = 0x2,
		tlListItemHot = 0x3,
		tlListItemSelected = 0x4,
		tlListItemDisabled = 0x5,
		tlListItemSelectedNotFocus = 0x6,
		tlListGroup = 0x7,
		tlListDetail = 0x8,
		tlListSortDetail = 0x9,
		tlEmptyText = 0xa,
	}
}
