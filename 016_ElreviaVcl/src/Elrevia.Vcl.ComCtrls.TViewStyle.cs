/*
 * Byte-backed enum of four view styles, from icon to report, numbered 0 to 3.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TViewStyle : byte
	{
		vsIcon = 0,
		vsSmallIcon = 1,
		vsList = 2,
		vsReport = 3
	}
}
