/*
 * Byte-backed enum of ten treeview theme parts 0 to 9: item states, glyph states, then the branch.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedTreeview : byte
	{
		ttTreeviewDontCare = 0,
		ttTreeviewRoot = 1,
		ttItemNormal = 2,
		ttItemHot = 3,
		ttItemSelected = 4,
		ttItemDisabled = 5,
		ttItemSelectedNotFocus = 6,
		ttGlyphClosed = 7,
		ttGlyphOpened = 8,
		ttBranch = 9
	}
}
