/*
 * Byte-backed enum of track-bar theme parts 0 to 35, tagged Themes. After DontCare, Root and the
 * two track parts come six thumb blocks of five states: Normal, Hot, Pressed, Focused and
 * Disabled. Two tic parts close the list.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedTrackBar : byte
	{
		ttbTrackBarDontCare = 0,
		ttbTrackBarRoot = 1,
		ttbTrack = 2,
		ttbTrackVert = 3,
		ttbThumbNormal = 4,
		ttbThumbHot = 5,
		ttbThumbPressed = 6,
		ttbThumbFocused = 7,
		ttbThumbDisabled = 8,
		ttbThumbBottomNormal = 9,
		ttbThumbBottomHot = 10,
		ttbThumbBottomPressed = 11,
		ttbThumbBottomFocused = 12,
		ttbThumbBottomDisabled = 13,
		ttbThumbTopNormal = 14,
		ttbThumbTopHot = 15,
		ttbThumbTopPressed = 16,
		ttbThumbTopFocused = 17,
		ttbThumbTopDisabled = 18,
		ttbThumbVertNormal = 19,
		ttbThumbVertHot = 20,
		ttbThumbVertPressed = 21,
		ttbThumbVertFocused = 22,
		ttbThumbVertDisabled = 23,
		/// <summary>
		/// Thumb blocks start every five values from 4, so ttbThumbLeftFocused is 4 + 4*5 + 3 = 27.
		/// </summary>
		ttbThumbLeftNormal = 24,
		ttbThumbLeftHot = 25,
		ttbThumbLeftPressed = 26,
		ttbThumbLeftFocused = 27,
		ttbThumbLeftDisabled = 28,
		ttbThumbRightNormal = 29,
		ttbThumbRightHot = 30,
		ttbThumbRightPressed = 31,
		ttbThumbRightFocused = 32,
		ttbThumbRightDisabled = 33,
		ttbThumbTics = 34,
		ttbThumbTicsVert = 35
	}
}
