/*
 * Byte-backed enum of tab theme parts, tagged Themes, numbered 0 to 43 without gaps. After
 * DontCare 0 and Root 1 come eight blocks of five states, in the order Normal, Hot, Selected,
 * Disabled and Focused. The blocks cover plain, left-edge, right-edge and both-edge items,
 * followed by the same four for top tabs.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedTab : byte
	{
		ttTabDontCare = 0,
		ttTabRoot = 1,
		ttTabItemNormal = 2,
		ttTabItemHot = 3,
		ttTabItemSelected = 4,
		ttTabItemDisabled = 5,
		ttTabItemFocused = 6,
		ttTabItemLeftEdgeNormal = 7,
		ttTabItemLeftEdgeHot = 8,
		ttTabItemLeftEdgeSelected = 9,
		ttTabItemLeftEdgeDisabled = 10,
		ttTabItemLeftEdgeFocused = 11,
		ttTabItemRightEdgeNormal = 12,
		ttTabItemRightEdgeHot = 13,
		ttTabItemRightEdgeSelected = 14,
		ttTabItemRightEdgeDisabled = 15,
		ttTabItemRightEdgeFocused = 16,
		ttTabItemBothEdgeNormal = 17,
		ttTabItemBothEdgeHot = 18,
		ttTabItemBothEdgeSelected = 19,
		ttTabItemBothEdgeDisabled = 20,
		ttTabItemBothEdgeFocused = 21,
		/// <summary>
		/// Top-tab blocks start at 22, so ttTopTabItemRightEdgeHot is 22 + 2*5 + 1 = 33.
		/// </summary>
		ttTopTabItemNormal = 22,
		ttTopTabItemHot = 23,
		ttTopTabItemSelected = 24,
		ttTopTabItemDisabled = 25,
		ttTopTabItemFocused = 26,
		ttTopTabItemLeftEdgeNormal = 27,
		ttTopTabItemLeftEdgeHot = 28,
		ttTopTabItemLeftEdgeSelected = 29,
		ttTopTabItemLeftEdgeDisabled = 30,
		ttTopTabItemLeftEdgeFocused = 31,
		ttTopTabItemRightEdgeNormal = 32,
		ttTopTabItemRightEdgeHot = 33,
		ttTopTabItemRightEdgeSelected = 34,
		ttTopTabItemRightEdgeDisabled = 35,
		ttTopTabItemRightEdgeFocused = 36,
		ttTopTabItemBothEdgeNormal = 37,
		ttTopTabItemBothEdgeHot = 38,
		ttTopTabItemBothEdgeSelected = 39,
		ttTopTabItemBothEdgeDisabled = 40,
		ttTopTabItemBothEdgeFocused = 41,
		/// <summary>
		/// Pane and Body follow the last block, at 42 and 43.
		/// </summary>
		ttPane = 42,
		ttBody = 43
	}
}
