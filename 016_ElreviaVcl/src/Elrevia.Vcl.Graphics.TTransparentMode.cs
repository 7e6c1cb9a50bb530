/*
 * Byte-backed enum of two transparency modes, automatic 0 and fixed 1, tagged Graphics.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public enum TTransparentMode : byte
	{
		tmAuto = 0,
		tmFixed = 1
	}
}
