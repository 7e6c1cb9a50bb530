/*
 * Declares the task dialog button and option flag sets in Elrevia.Vcl.Dialogs, plus click and
 * timer delegates that return results through ref parameters. Each set pairs with an ordinal enum
 * whose member n owns bit 1 << n. TTaskDialogCommonButton lives in Elrevia.Vcl, while
 * TTaskDialogFlag is declared here.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Dialogs
{
    [TUnitName("Elrevia.Vcl.Dialogs")]
    [TSetElementType(typeof(TTaskDialogCommonButton))]
    [System.Serializable]
    [System.Flags]
    public enum TTaskDialogCommonButtons : byte
    {
        /// <summary>
        /// tcbCancel has ordinal 3 in TTaskDialogCommonButton and so value 0x8; tcbOk | tcbCancel
        /// is 0x9.
        /// </summary>
        tcbOk = 0x1,
        tcbYes = 0x2,
        tcbNo = 0x4,
        tcbCancel = 0x8,
        tcbRetry = 0x10,
        tcbClose = 0x20
    }

    /// <summary>
    /// Sixteen members with ordinals 0 to 15, one for each bit of the ushort TTaskDialogFlags.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Dialogs")]
    public enum TTaskDialogFlag : byte
    {
        tfEnableHyperlinks,
        tfUseHiconMain,
        tfUseHiconFooter,
        tfAllowDialogCancellation,
        tfUseCommandLinks,
        tfUseCommandLinksNoIcon,
        tfExpandFooterArea,
        tfExpandedByDefault,
        tfVerificationFlagChecked,
        tfShowProgressBar,
        tfShowMarqueeProgressBar,
        tfCallbackTimer,
        tfPositionRelativeToWindow,
        tfRtlLayout,
        tfNoDefaultRadioButton,
        tfCanBeMinimized
    }

    /// <summary>
    /// A ushort is needed because sixteen flags take sixteen bits. tfCanBeMinimized, ordinal 15,
    /// holds the top bit 0x8000, so one more flag would not fit.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Dialogs")]
    [TSetElementType(typeof(TTaskDialogFlag))]
    [System.Serializable]
    [System.Flags]
    public enum TTaskDialogFlags : ushort
    {
        tfEnableHyperlinks = 0x1,
        tfUseHiconMain = 0x2,
        tfUseHiconFooter = 0x4,
        tfAllowDialogCancellation = 0x8,
        tfUseCommandLinks = 0x10,
        tfUseCommandLinksNoIcon = 0x20,
        tfExpandFooterArea = 0x40,
        tfExpandedByDefault = 0x80,
        tfVerificationFlagChecked = 0x100,
        tfShowProgressBar = 0x200,
        tfShowMarqueeProgressBar = 0x400,
        tfCallbackTimer = 0x800,
        tfPositionRelativeToWindow = 0x1000,
        tfRtlLayout = 0x2000,
        tfNoDefaultRadioButton = 0x4000,
        tfCanBeMinimized = 0x8000
    }

    /// <summary>
    /// CanClose is ref, so a handler's assignment for the given ModalResult reaches the code that
    /// raised the event.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Dialogs")]
    public delegate void TTaskDlgClickEvent(object Sender, TModalResult ModalResult, ref bool CanClose);

    /// <summary>
    /// TickCount comes in by value; Reset is ref, so the handler's choice returns to the caller.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Dialogs")]
    public delegate void TTaskDlgTimerEvent(object Sender, uint TickCount, ref bool Reset);
}
