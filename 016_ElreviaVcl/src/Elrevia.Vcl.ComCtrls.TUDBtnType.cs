/*
 * Byte-backed enum naming which up-down button was used: next 0, previous 1.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TUDBtnType : byte
	{
		btNext = 0,
		btPrev = 1
	}
}
