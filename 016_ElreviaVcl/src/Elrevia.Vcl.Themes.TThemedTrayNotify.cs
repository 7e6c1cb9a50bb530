/*
 * Byte-backed enum of four tray-notify theme parts, numbered 0 to 3.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedTrayNotify : byte
	{
		ttnTrayNotifyDontCare = 0,
		ttnTrayNotifyRoot = 1,
		ttnBackground = 2,
		ttnAnimBackground = 3
	}
}
