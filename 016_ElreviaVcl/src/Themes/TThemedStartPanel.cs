/*
 * Themed start panel values run from DontCare 0 and Root 1 to 0x10, covering panes, lists with
 * separators, log-off buttons in Normal, Hot and Pressed states, the user picture and the preview.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedStartPanel : byte {
		tspStartPanelDontCare = 0x0,
		tspStartPanelRoot = 0x1,
		tspUserPane = 0x2,
		tspMorePrograms = 0x3,
		tspMoreProgramsArrowNormal = 0x4,
		tspMoreProgramsArrowHot = 0x5,
		tspMoreProgramsArrowPressed = 0x6,
		tspProgList = 0x7,
		tspProgListSeparator = 0x8,
		tspPlacesList = 0x9,
		tspPlacesListSeparator = 0xa,
		tspLogOff = 0xb,
		tspLogOffButtonsNormal = 0xc,
		tspLogOffButtonsHot = 0xd,
		tspLogOffButtonsPressed = 0xe,
		tspUserPicture = 0xf,
		tspPreview = 0x10,
	}
}
