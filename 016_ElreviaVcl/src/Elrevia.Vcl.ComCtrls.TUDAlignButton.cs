/*
 * Byte-backed enum choosing left (0) or right (1) alignment for an up-down control.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TUDAlignButton : byte
	{
		udLeft = 0,
		udRight = 1
	}
}
