/*
 * Declares theme property origins, from state to global, and theme size kinds.
 */
namespace Elrevia.Vcl.UxTheme
{
	public enum PROPERTYORIGIN : byte
	{
		PO_STATE = 0,
		PO_PART = 1,
		PO_CLASS = 2,
		PO_GLOBAL = 3,
		PO_NOTFOUND = 4,
	}

	public enum THEMESIZE : byte
	{
		TS_MIN = 0,
		TS_TRUE = 1,
		TS_DRAW = 2,
	}
}
