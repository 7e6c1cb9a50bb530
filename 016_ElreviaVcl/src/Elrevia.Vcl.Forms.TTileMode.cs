/*
 * Byte-backed enum of two tile modes, horizontal 0 and vertical 1, tagged Forms.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public enum TTileMode : byte
	{
		tbHorizontal = 0,
		tbVertical = 1
	}
}
