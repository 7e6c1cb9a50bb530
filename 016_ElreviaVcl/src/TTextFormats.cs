/*
 * Declares text formatting options as a uint flag set paired with an ordinal enum, a text layout
 * enum, and the themed element enums. One enum lists element kinds, and one enum per element lists
 * its parts and states. Every per-element themed enum here starts with a DontCare member at 0 and
 * a Root member at 1, followed by names that join a part with a state. Only TTextFormat has
 * explicit values; every other enum counts up from 0 in declaration order, so adding or moving a
 * member renumbers those after it.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Here the singular name is the flag set and the plural TTextFormats is the element enum named
    /// by the attribute. uint backing is required: eighteen flags use bits 0 to 17, more than a
    /// ushort holds.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Graphics")]
    [TSetElementType(typeof(TTextFormats))]
    [System.Serializable]
    [Flags]
    public enum TTextFormat : uint
    {
        /// <summary>
        /// Each value is 1 shifted by the ordinal of the same-named TTextFormats member; tfBottom,
        /// ordinal 0, is 0x1.
        /// </summary>
        tfBottom = 0x1,
        tfCalcRect = 0x2,
        tfCenter = 0x4,
        tfEditControl = 0x8,
        tfEndEllipsis = 0x10,
        tfPathEllipsis = 0x20,
        tfExpandTabs = 0x40,
        tfExternalLeading = 0x80,
        /// <summary>
        /// tfLeft, ordinal 8, is 0x100; tfLeft | tfTop | tfSingleLine gives 0x100 | 0x8000 | 0x4000
        /// = 0xC100.
        /// </summary>
        tfLeft = 0x100,
        tfModifyString = 0x200,
        tfNoClip = 0x400,
        tfNoPrefix = 0x800,
        tfRight = 0x1000,
        tfRtlReading = 0x2000,
        tfSingleLine = 0x4000,
        tfTop = 0x8000,
        tfVerticalCenter = 0x10000,
        /// <summary>
        /// tfWordBreak has ordinal 17 in TTextFormats, so its bit is 1 &lt;&lt; 17 = 0x20000, the
        /// highest one used.
        /// </summary>
        tfWordBreak = 0x20000
    }

    /// <summary>
    /// Eighteen members with ordinals 0 to 17, one per TTextFormat bit; their order must stay in
    /// step with those bit positions.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Graphics")]
    public enum TTextFormats : byte
    {
        tfBottom,
        tfCalcRect,
        tfCenter,
        tfEditControl,
        tfEndEllipsis,
        tfPathEllipsis,
        tfExpandTabs,
        tfExternalLeading,
        tfLeft,
        tfModifyString,
        tfNoClip,
        tfNoPrefix,
        tfRight,
        tfRtlReading,
        tfSingleLine,
        tfTop,
        tfVerticalCenter,
        tfWordBreak
    }

    /// <summary>
    /// tlTop is 0, so a TTextLayout left at its default is tlTop.
    /// </summary>
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public enum TTextLayout : byte
    {
        tlTop,
        tlCenter,
        tlBottom
    }

    /// <summary>
    /// 30 members, from tbButtonDontCare at 0 to tbUserButton at 29. Most parts come as runs of
    /// Normal, Hot, Pressed and Disabled, and the push button adds a Defaulted state.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedButton : byte
    {
        tbButtonDontCare,
        tbButtonRoot,
        tbPushButtonNormal,
        tbPushButtonHot,
        tbPushButtonPressed,
        tbPushButtonDisabled,
        tbPushButtonDefaulted,
        tbRadioButtonUncheckedNormal,
        tbRadioButtonUncheckedHot,
        tbRadioButtonUncheckedPressed,
        tbRadioButtonUncheckedDisabled,
        tbRadioButtonCheckedNormal,
        tbRadioButtonCheckedHot,
        tbRadioButtonCheckedPressed,
        tbRadioButtonCheckedDisabled,
        tbCheckBoxUncheckedNormal,
        tbCheckBoxUncheckedHot,
        tbCheckBoxUncheckedPressed,
        tbCheckBoxUncheckedDisabled,
        tbCheckBoxCheckedNormal,
        tbCheckBoxCheckedHot,
        tbCheckBoxCheckedPressed,
        tbCheckBoxCheckedDisabled,
        tbCheckBoxMixedNormal,
        tbCheckBoxMixedHot,
        tbCheckBoxMixedPressed,
        tbCheckBoxMixedDisabled,
        tbGroupBoxNormal,
        tbGroupBoxDisabled,
        tbUserButton
    }

    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedClock : byte
    {
        tcClockDontCare,
        tcClockRoot,
        tcTimeNormal
    }

    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedComboBox : byte
    {
        tcComboBoxDontCare,
        tcComboBoxRoot,
        tcDropDownButtonNormal,
        tcDropDownButtonHot,
        tcDropDownButtonPressed,
        tcDropDownButtonDisabled
    }

    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedEdit : byte
    {
        teEditDontCare,
        teEditRoot,
        teEditTextNormal,
        teEditTextHot,
        teEditTextSelected,
        teEditTextDisabled,
        teEditTextFocused,
        teEditTextReadOnly,
        teEditTextAssist,
        teEditCaret
    }

    /// <summary>
    /// Lists 24 element kinds, teButton 0 to teWindow 23. The first fifteen, teButton through
    /// teStatus, each have a TThemed enum declared in this file, in the same order.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedElement : byte
    {
        teButton,
        teClock,
        teComboBox,
        teEdit,
        teExplorerBar,
        teHeader,
        teListView,
        teMenu,
        tePage,
        teProgress,
        teRebar,
        teScrollBar,
        teSpin,
        teStartPanel,
        teStatus,
        teTab,
        teTaskBand,
        teTaskBar,
        teToolBar,
        teToolTip,
        teTrackBar,
        teTrayNotify,
        teTreeview,
        teWindow
    }

    /// <summary>
    /// 33 members. The special-group collapse and expand runs use Special where the normal-group
    /// runs use Normal for their first state.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedExplorerBar : byte
    {
        tebExplorerBarDontCare,
        tebExplorerBarRoot,
        tebHeaderBackgroundNormal,
        tebHeaderBackgroundHot,
        tebHeaderBackgroundPressed,
        tebHeaderCloseNormal,
        tebHeaderCloseHot,
        tebHeaderClosePressed,
        tebHeaderPinNormal,
        tebHeaderPinHot,
        tebHeaderPinPressed,
        tebHeaderPinSelectedNormal,
        tebHeaderPinSelectedHot,
        tebHeaderPinSelectedPressed,
        tebIEBarMenuNormal,
        tebIEBarMenuHot,
        tebIEBarMenuPressed,
        tebNormalGroupBackground,
        tebNormalGroupCollapseNormal,
        tebNormalGroupCollapseHot,
        tebNormalGroupCollapsePressed,
        tebNormalGroupExpandNormal,
        tebNormalGroupExpandHot,
        tebNormalGroupExpandPressed,
        tebNormalGroupHead,
        tebSpecialGroupBackground,
        tebSpecialGroupCollapseSpecial,
        tebSpecialGroupCollapseHot,
        tebSpecialGroupCollapsePressed,
        tebSpecialGroupExpandSpecial,
        tebSpecialGroupExpandHot,
        tebSpecialGroupExpandPressed,
        tebSpecialGroupHead
    }

    /// <summary>
    /// Three states each for the plain, left and right item parts follow the leading two, then two
    /// sort arrow members, 13 in all.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedHeader : byte
    {
        thHeaderDontCare,
        thHeaderRoot,
        thHeaderItemNormal,
        thHeaderItemHot,
        thHeaderItemPressed,
        thHeaderItemLeftNormal,
        thHeaderItemLeftHot,
        thHeaderItemLeftPressed,
        thHeaderItemRightNormal,
        thHeaderItemRightHot,
        thHeaderItemRightPressed,
        thHeaderSortArrowSortedUp,
        thHeaderSortArrowSortedDown
    }

    /// <summary>
    /// 11 members, ending with tlEmptyText at 10; the type name spells Listview with a lower-case
    /// v.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedListview : byte
    {
        tlListviewDontCare,
        tlListviewRoot,
        tlListItemNormal,
        tlListItemHot,
        tlListItemSelected,
        tlListItemDisabled,
        tlListItemSelectedNotFocus,
        tlListGroup,
        tlListDetail,
        tlListSortDetail,
        tlEmptyText
    }

    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedMenu : byte
    {
        tmMenuDontCare,
        tmMenuRoot,
        tmMenuItemNormal,
        tmMenuItemSelected,
        tmMenuItemDemoted,
        tmMenuDropDown,
        tmMenuBarItem,
        tmMenuBarDropDown,
        tmChevron,
        tmSeparator
    }

    /// <summary>
    /// 18 members: Up, Down, UpHorz and DownHorz parts, each with four states, after the leading
    /// two.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedPage : byte
    {
        tpPageDontCare,
        tpPageRoot,
        tpUpNormal,
        tpUpHot,
        tpUpPressed,
        tpUpDisabled,
        tpDownNormal,
        tpDownHot,
        tpDownPressed,
        tpDownDisabled,
        tpUpHorzNormal,
        tpUpHorzHot,
        tpUpHorzPressed,
        tpUpHorzDisabled,
        tpDownHorzNormal,
        tpDownHorzHot,
        tpDownHorzPressed,
        tpDownHorzDisabled
    }

    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedProgress : byte
    {
        tpProgressDontCare,
        tpProgressRoot,
        tpBar,
        tpBarVert,
        tpChunk,
        tpChunkVert
    }

    /// <summary>
    /// 18 members: the band part has six states, including Checked and HotChecked, while each
    /// chevron form has four.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedRebar : byte
    {
        trRebarDontCare,
        trRebarRoot,
        trGripper,
        trGripperVert,
        trBandNormal,
        trBandHot,
        trBandPressed,
        trBandDisabled,
        trBandChecked,
        trBandHotChecked,
        trChevronNormal,
        trChevronHot,
        trChevronPressed,
        trChevronDisabled,
        trChevronVertNormal,
        trChevronVertHot,
        trChevronVertPressed,
        trChevronVertDisabled
    }

    /// <summary>
    /// 52 members still fit the byte: twelve parts with four states each after the leading two,
    /// then size box members at 50 and 51.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedScrollBar : byte
    {
        tsScrollBarDontCare,
        tsScrollBarRoot,
        tsArrowBtnUpNormal,
        tsArrowBtnUpHot,
        tsArrowBtnUpPressed,
        tsArrowBtnUpDisabled,
        tsArrowBtnDownNormal,
        tsArrowBtnDownHot,
        tsArrowBtnDownPressed,
        tsArrowBtnDownDisabled,
        tsArrowBtnLeftNormal,
        tsArrowBtnLeftHot,
        tsArrowBtnLeftPressed,
        tsArrowBtnLeftDisabled,
        tsArrowBtnRightNormal,
        tsArrowBtnRightHot,
        tsArrowBtnRightPressed,
        tsArrowBtnRightDisabled,
        tsThumbBtnHorzNormal,
        tsThumbBtnHorzHot,
        tsThumbBtnHorzPressed,
        tsThumbBtnHorzDisabled,
        tsThumbBtnVertNormal,
        tsThumbBtnVertHot,
        tsThumbBtnVertPressed,
        tsThumbBtnVertDisabled,
        tsLowerTrackHorzNormal,
        tsLowerTrackHorzHot,
        tsLowerTrackHorzPressed,
        tsLowerTrackHorzDisabled,
        tsUpperTrackHorzNormal,
        tsUpperTrackHorzHot,
        tsUpperTrackHorzPressed,
        tsUpperTrackHorzDisabled,
        tsLowerTrackVertNormal,
        tsLowerTrackVertHot,
        tsLowerTrackVertPressed,
        tsLowerTrackVertDisabled,
        tsUpperTrackVertNormal,
        tsUpperTrackVertHot,
        tsUpperTrackVertPressed,
        tsUpperTrackVertDisabled,
        tsGripperHorzNormal,
        tsGripperHorzHot,
        tsGripperHorzPressed,
        tsGripperHorzDisabled,
        tsGripperVertNormal,
        tsGripperVertHot,
        tsGripperVertPressed,
        tsGripperVertDisabled,
        tsSizeBoxRightAlign,
        tsSizeBoxLeftAlign
    }

    /// <summary>
    /// Uses the same layout as TThemedPage: sixteen state members after DontCare and Root, in the
    /// order Up, Down, UpHorz, DownHorz.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedSpin : byte
    {
        tsSpinDontCare,
        tsSpinRoot,
        tsUpNormal,
        tsUpHot,
        tsUpPressed,
        tsUpDisabled,
        tsDownNormal,
        tsDownHot,
        tsDownPressed,
        tsDownDisabled,
        tsUpHorzNormal,
        tsUpHorzHot,
        tsUpHorzPressed,
        tsUpHorzDisabled,
        tsDownHorzNormal,
        tsDownHorzHot,
        tsDownHorzPressed,
        tsDownHorzDisabled
    }

    /// <summary>
    /// 17 members. Only the MoreProgramsArrow and LogOffButtons parts carry Normal, Hot and Pressed
    /// states; each other part has a single member.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedStartPanel : byte
    {
        tspStartPanelDontCare,
        tspStartPanelRoot,
        tspUserPane,
        tspMorePrograms,
        tspMoreProgramsArrowNormal,
        tspMoreProgramsArrowHot,
        tspMoreProgramsArrowPressed,
        tspProgList,
        tspProgListSeparator,
        tspPlacesList,
        tspPlacesListSeparator,
        tspLogOff,
        tspLogOffButtonsNormal,
        tspLogOffButtonsHot,
        tspLogOffButtonsPressed,
        tspUserPicture,
        tspPreview
    }

    /// <summary>
    /// Five members; tsPane, tsGripperPane and tsGripper are single members with no state variants.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Themes")]
    public enum TThemedStatus : byte
    {
        tsStatusDontCare,
        tsStatusRoot,
        tsPane,
        tsGripperPane,
        tsGripper
    }
}
