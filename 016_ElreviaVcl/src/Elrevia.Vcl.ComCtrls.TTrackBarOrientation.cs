/*
 * Byte-backed enum of a track bar's two orientations, horizontal 0 and vertical 1.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TTrackBarOrientation : byte
	{
		trHorizontal = 0,
		trVertical = 1
	}
}
