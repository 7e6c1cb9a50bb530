/*
 * Byte-backed enum of three taskbar theme parts, numbered 0 to 2.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedTaskBar : byte
	{
		ttTaskBarDontCare = 0,
		ttTaskBarRoot = 1,
		ttbTimeNormal = 2
	}
}
