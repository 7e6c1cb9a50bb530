/*
 * Declares byte-based enumerations naming theme parts and states for status bars, tabs, task
 * bands, the taskbar, toolbars, tooltips, track bars, the tray notification area, tree views and
 * windows. Each opens with a DontCare member at 0 and a Root member at 1, followed by the
 * element's parts, many repeated per state. A stored byte carries only the ordinal, so inserting
 * or reordering members changes what existing values mean.
 */
namespace Elrevia.Vcl.Themes
{

	/// <summary>
	/// Status bar: a plain pane, the pane holding the gripper, and the gripper.
	/// </summary>
	public enum TThemedStatus : byte {
		tsStatusDontCare , tsStatusRoot , tsPane , tsGripperPane ,
		tsGripper 
		} ;

	/// <summary>
	/// Each tab item form (plain, left edge, right edge, both edges) and its TopTabItem counterpart
	/// runs Normal, Hot, Selected, Disabled, Focused in that order; ttPane and ttBody close the
	/// list.
	/// </summary>
	public enum TThemedTab : byte {
		ttTabDontCare , ttTabRoot , ttTabItemNormal , ttTabItemHot ,
		ttTabItemSelected , ttTabItemDisabled , ttTabItemFocused , ttTabItemLeftEdgeNormal ,
		ttTabItemLeftEdgeHot , ttTabItemLeftEdgeSelected , ttTabItemLeftEdgeDisabled , ttTabItemLeftEdgeFocused ,
		ttTabItemRightEdgeNormal , ttTabItemRightEdgeHot , ttTabItemRightEdgeSelected , ttTabItemRightEdgeDisabled ,
		ttTabItemRightEdgeFocused , ttTabItemBothEdgeNormal , ttTabItemBothEdgeHot , ttTabItemBothEdgeSelected ,
		ttTabItemBothEdgeDisabled , ttTabItemBothEdgeFocused , ttTopTabItemNormal , ttTopTabItemHot ,
		ttTopTabItemSelected , ttTopTabItemDisabled , ttTopTabItemFocused , ttTopTabItemLeftEdgeNormal ,
		ttTopTabItemLeftEdgeHot , ttTopTabItemLeftEdgeSelected , ttTopTabItemLeftEdgeDisabled , ttTopTabItemLeftEdgeFocused ,
		ttTopTabItemRightEdgeNormal , ttTopTabItemRightEdgeHot , ttTopTabItemRightEdgeSelected , ttTopTabItemRightEdgeDisabled ,
		ttTopTabItemRightEdgeFocused , ttTopTabItemBothEdgeNormal , ttTopTabItemBothEdgeHot , ttTopTabItemBothEdgeSelected ,
		ttTopTabItemBothEdgeDisabled , ttTopTabItemBothEdgeFocused , ttPane , ttBody 
		} ;

	/// <summary>
	/// Task band: group count, flash button, and the flash button's group menu.
	/// </summary>
	public enum TThemedTaskBand : byte {
		ttbTaskBandDontCare , ttbTaskBandRoot , ttbGroupCount , ttbFlashButton , 
		ttpFlashButtonGroupMenu 
		} ;

	/// <summary>
	/// Besides DontCare and Root, only the time display in its normal state.
	/// </summary>
	public enum TThemedTaskBar : byte {
		ttTaskBarDontCare , ttTaskBarRoot , ttbTimeNormal 
		} ;

	/// <summary>
	/// Plain, drop-down, split, split drop-down, separator and vertical separator each run Normal,
	/// Hot, Pressed, Disabled, Checked, CheckedHot. The ttb prefix also appears in other enums
	/// here, which C# allows because members are qualified by their type.
	/// </summary>
	public enum TThemedToolBar : byte {
		ttbToolBarDontCare , ttbToolBarRoot , ttbButtonNormal , ttbButtonHot ,
		ttbButtonPressed , ttbButtonDisabled , ttbButtonChecked , ttbButtonCheckedHot ,
		ttbDropDownButtonNormal , ttbDropDownButtonHot , ttbDropDownButtonPressed , ttbDropDownButtonDisabled ,
		ttbDropDownButtonChecked , ttbDropDownButtonCheckedHot , ttbSplitButtonNormal , ttbSplitButtonHot ,
		ttbSplitButtonPressed , ttbSplitButtonDisabled , ttbSplitButtonChecked , ttbSplitButtonCheckedHot ,
		ttbSplitButtonDropDownNormal , ttbSplitButtonDropDownHot , ttbSplitButtonDropDownPressed , ttbSplitButtonDropDownDisabled ,
		ttbSplitButtonDropDownChecked , ttbSplitButtonDropDownCheckedHot , ttbSeparatorNormal , ttbSeparatorHot ,
		ttbSeparatorPressed , ttbSeparatorDisabled , ttbSeparatorChecked , ttbSeparatorCheckedHot ,
		ttbSeparatorVertNormal , ttbSeparatorVertHot , ttbSeparatorVertPressed , ttbSeparatorVertDisabled ,
		ttbSeparatorVertChecked , ttbSeparatorVertCheckedHot 
		} ;

	/// <summary>
	/// Standard and balloon tips, with and without title, each Normal and Link, then the close
	/// button Normal, Hot, Pressed.
	/// </summary>
	public enum TThemedToolTip : byte {
		tttToolTipDontCare , tttToolTipRoot , tttStandardNormal , tttStandardLink ,
		tttStandardTitleNormal , tttStandardTitleLink , tttBaloonNormal , tttBaloonLink ,
		tttBaloonTitleNormal , tttBaloonTitleLink , tttCloseNormal , tttCloseHot ,
		tttClosePressed 
		} ;

	/// <summary>
	/// Horizontal and vertical track, then the thumb in plain, bottom, top, vertical, left and
	/// right forms. Each thumb form runs Normal, Hot, Pressed, Focused, Disabled, and tic marks for
	/// both orientations come last.
	/// </summary>
	public enum TThemedTrackBar : byte {
		ttbTrackBarDontCare , ttbTrackBarRoot , ttbTrack , ttbTrackVert ,
		ttbThumbNormal , ttbThumbHot , ttbThumbPressed , ttbThumbFocused ,
		ttbThumbDisabled , ttbThumbBottomNormal , ttbThumbBottomHot , ttbThumbBottomPressed ,
		ttbThumbBottomFocused , ttbThumbBottomDisabled , ttbThumbTopNormal , ttbThumbTopHot ,
		ttbThumbTopPressed , ttbThumbTopFocused , ttbThumbTopDisabled , ttbThumbVertNormal ,
		ttbThumbVertHot , ttbThumbVertPressed , ttbThumbVertFocused , ttbThumbVertDisabled ,
		ttbThumbLeftNormal , ttbThumbLeftHot , ttbThumbLeftPressed , ttbThumbLeftFocused ,
		ttbThumbLeftDisabled , ttbThumbRightNormal , ttbThumbRightHot , ttbThumbRightPressed ,
		ttbThumbRightFocused , ttbThumbRightDisabled , ttbThumbTics , ttbThumbTicsVert 
		} ;

	/// <summary>
	/// Static and animated tray background.
	/// </summary>
	public enum TThemedTrayNotify : byte {
		ttnTrayNotifyDontCare , ttnTrayNotifyRoot , ttnBackground , ttnAnimBackground 
		} ;

	/// <summary>
	/// Tree items in their states, the closed and opened glyph, and the branch.
	/// </summary>
	public enum TThemedTreeview : byte {
		ttTreeviewDontCare , ttTreeviewRoot , ttItemNormal , ttItemHot ,
		ttItemSelected , ttItemDisabled , ttItemSelectedNotFocus , ttGlyphClosed ,
		ttGlyphOpened , ttBranch 
		} ;

	/// <summary>
	/// Caption states run Active, Inactive, Disabled, and frame edges run Active, Inactive, each in
	/// normal and small sizes. Title-bar buttons (some with MDI variants) and the scroll arrows and
	/// thumbs run Normal, Hot, Pushed, Disabled. Dialog and the sizing templates come last.
	/// </summary>
	public enum TThemedWindow : byte {
		twWindowDontCare , twWindowRoot , twCaptionActive , twCaptionInactive ,
		twCaptionDisabled , twSmallCaptionActive , twSmallCaptionInactive , twSmallCaptionDisabled ,
		twMinCaptionActive , twMinCaptionInactive , twMinCaptionDisabled , twSmallMinCaptionActive ,
		twSmallMinCaptionInactive , twSmallMinCaptionDisabled , twMaxCaptionActive , twMaxCaptionInactive ,
		twMaxCaptionDisabled , twSmallMaxCaptionActive , twSmallMaxCaptionInactive , twSmallMaxCaptionDisabled ,
		twFrameLeftActive , twFrameLeftInactive , twFrameRightActive , twFrameRightInactive ,
		twFrameBottomActive , twFrameBottomInactive , twSmallFrameLeftActive , twSmallFrameLeftInactive ,
		twSmallFrameRightActive , twSmallFrameRightInactive , twSmallFrameBottomActive , twSmallFrameBottomInactive ,
		twSysButtonNormal , twSysButtonHot , twSysButtonPushed , twSysButtonDisabled ,
		twMDISysButtonNormal , twMDISysButtonHot , twMDISysButtonPushed , twMDISysButtonDisabled ,
		twMinButtonNormal , twMinButtonHot , twMinButtonPushed , twMinButtonDisabled ,
		twMDIMinButtonNormal , twMDIMinButtonHot , twMDIMinButtonPushed , twMDIMinButtonDisabled ,
		twMaxButtonNormal , twMaxButtonHot , twMaxButtonPushed , twMaxButtonDisabled ,
		twCloseButtonNormal , twCloseButtonHot , twCloseButtonPushed , twCloseButtonDisabled ,
		twSmallCloseButtonNormal , twSmallCloseButtonHot , twSmallCloseButtonPushed , twSmallCloseButtonDisabled ,
		twMDICloseButtonNormal , twMDICloseButtonHot , twMDICloseButtonPushed , twMDICloseButtonDisabled ,
		twRestoreButtonNormal , twRestoreButtonHot , twRestoreButtonPushed , twRestoreButtonDisabled ,
		twMDIRestoreButtonNormal , twMDIRestoreButtonHot , twMDIRestoreButtonPushed , twMDIRestoreButtonDisabled ,
		twHelpButtonNormal , twHelpButtonHot , twHelpButtonPushed , twHelpButtonDisabled ,
		twMDIHelpButtonNormal , twMDIHelpButtonHot , twMDIHelpButtonPushed , twMDIHelpButtonDisabled ,
		twHorzScrollNormal , twHorzScrollHot , twHorzScrollPushed , twHorzScrollDisabled ,
		twHorzThumbNormal , twHorzThumbHot , twHorzThumbPushed , twHorzThumbDisabled ,
		twVertScrollNormal , twVertScrollHot , twVertScrollPushed , twVertScrollDisabled ,
		twVertThumbNormal , twVertThumbHot , twVertThumbPushed , twVertThumbDisabled ,
		twDialog , twCaptionSizingTemplate , twSmallCaptionSizingTemplate , twFrameLeftSizingTemplate ,
		twSmallFrameLeftSizingTemplate , twFrameRightSizingTemplate , twSmallFrameRightSizingTemplate , twFrameBottomSizingTemplate ,
		twSmallFrameBottomSizingTemplate 
		} ;

}
