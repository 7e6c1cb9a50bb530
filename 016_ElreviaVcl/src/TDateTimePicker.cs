/*
 * Wraps the common-controls date-and-time picker window as a calendar component whose value lives
 * in FDateTime and is pushed to the native control through the MsgSetDateTime, MsgSetRange and
 * MsgSetCalColors overrides. Settings that change the window's style (kind, date mode, date
 * format, checkbox) take effect only when the window is built, so their setters call RecreateWnd
 * and CreateParams turns the fields into style bits. CreateWnd then restores the checked state and
 * the custom format on the new window. Changes the user makes come back through CNNotify, which
 * parses typed text, tracks the pending value while the calendar is dropped down and commits it at
 * close-up. Most published properties and events forward to the base class, while OnChange,
 * OnCloseUp, OnDropDown and OnUserInput each hold a single handler in a private field.
 */
namespace Elrevia.Vcl.ComCtrls;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Windows = Elrevia.Vcl.Windows.Unit;
using CommCtrl = Elrevia.Vcl.CommCtrl.Unit;
using Controls = Elrevia.Vcl.Controls.Unit;
using ComCtrls = Elrevia.Vcl.ComCtrls.Unit;
using ComStrs = Elrevia.Vcl.ComStrs.Unit;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using TDate = Elrevia.Vcl.Controls.TDate;
using TTime = Elrevia.Vcl.Controls.TTime;

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
public partial class TDateTimePicker : TCommonCalendar
{
    /* TDateTimePicker.AdjustHeight */
    internal void AdjustHeight()
    { 
        // Sizes the control to its font. The screen DC (window 0) is borrowed, the control's font
        // is selected only long enough to read its metrics, and the previous font is put back
        // before the DC is released in the finally block.
        uint DC = Windows.GetDC(0); 
        uint OldFont;
        tagTEXTMETRIC mtrc;
        tagTEXTMETRIC mtrc2;
        try 
        { 
            Windows.GetTextMetrics(DC, out mtrc); 
            // The font that was selected before is kept so it can be restored before ReleaseDC,
            // leaving the shared screen DC as it was found.
            OldFont = Windows.SelectObject(DC, Font.Handle); 
            Windows.GetTextMetrics(DC, out mtrc2); 
            Windows.SelectObject(DC, OldFont);    
        } 
        finally 
        { 
            Windows.ReleaseDC(0, DC); 
        } 
        // The height is the font's tmHeight plus eight border heights, since the shift by 3
        // multiplies by 8. For example, a tmHeight of 16 and an SM_CYBORDER of 1 give 16 + 8 = 24.
        Height = mtrc2.tmHeight + (Windows.GetSystemMetrics(Windows.SM_CYBORDER) << 3); 
    }

    /* TDateTimePicker.GetTime */
    [return: TTime]
    internal TDateTime GetTime()
    { 
        // Returns the whole stored FDateTime, date part included, not only its fractional
        // time-of-day part.
        TDateTime result;
        result = FDateTime; 
        return result;
    }

    /* TDateTimePicker.SetCalAlignment */
    internal void SetCalAlignment(TDTCalAlignment Value)
    { 
        // Only a real change is handled. At design time just the field is updated; at run time
        // DTS_RIGHTALIGN and whether the value is dtaRight are passed to ComCtrls.a for the live
        // window.
        if (FCalAlignment != Value)
        { 
            FCalAlignment = Value; 
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) 
                ComCtrls.a(this, CommCtrl.DTS_RIGHTALIGN, Value == TDTCalAlignment.dtaRight); 
        } 
    }

    /* TDateTimePicker.SetChecked */
    internal void SetChecked(bool Value)
    { 
        // FChecked is stored first, so the value is kept even when no checkbox is shown. Only with
        // ShowCheckbox does the window change: checking re-sends the stored FDateTime, and
        // unchecking sends GDT_NONE with an empty SYSTEMTIME, which puts the control into its
        // no-date state.
        FChecked = Value; 
        _SYSTEMTIME SysTime = default; 
        if (FShowCheckbox)
        { 
            if (Value) 
                SetDateTime(FDateTime); 
            else 
                CommCtrl.DateTime_SetSystemTime(Handle, CommCtrl.GDT_NONE, SysTime); 
            Invalidate(); 
        } 
    }

    /* TDateTimePicker.SetDateMode */
    internal void SetDateMode(TDTDateMode Value)
    { 
        // The date mode becomes DTS_UPDOWN in CreateParams, a style read only at creation, so the
        // window is rebuilt to apply it.
        if (FDateMode != Value)
        { 
            FDateMode = Value; 
            RecreateWnd();  
        } 
    }

    /* TDateTimePicker.SetDateFormat */
    internal void SetDateFormat(TDTDateFormat Value)
    { 
        if (FDateFormat != Value)
        { 
            // The date format selects a style bit in CreateParams, so the window is rebuilt rather
            // than updated in place.
            FDateFormat = Value; 
            RecreateWnd();  
        } 
    }

    /* TDateTimePicker.SetKind */
    internal void SetKind(TDateTimeKind Value)
    { 
        if (FKind != Value)
        { 
            // Kind switches between DTS_TIMEFORMAT and a date-format style, and both are read only
            // in CreateParams, hence the rebuild.
            FKind = Value; 
            RecreateWnd();   
        } 
    }

    /* TDateTimePicker.SetParseInput */
    internal void SetParseInput(bool Value)
    { 
        if (FParseInput != Value)
        { 
            // Follows the same pattern as SetCalAlignment. Design time only stores the flag; at
            // run time DTS_APPCANPARSE and the flag are passed to ComCtrls.a for the live window.
            FParseInput = Value; 
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) 
                ComCtrls.a(this, CommCtrl.DTS_APPCANPARSE, Value); 
        } 
    }

    /* TDateTimePicker.SetShowCheckbox */
    internal void SetShowCheckbox(bool Value)
    { 
        if (FShowCheckbox != Value)
        { 
            // DTS_SHOWNONE is set only at creation, so toggling the checkbox rebuilds the window,
            // and CreateWnd then restores FChecked.
            FShowCheckbox = Value; 
            RecreateWnd();  
        } 
    }

    /* TDateTimePicker.SetTime */
    internal void SetTime([TTime] TDateTime Value)
    { 
        // Times are compared by their absolute fractional part only, so a Value with a different
        // date but the same time of day is ignored. For example, 45000.25 and 12.25 both give
        // 0.25, and nothing happens.
        if (System.Math.Abs(Elrevia.Delphi.Units.System.Frac((double)FDateTime)) != System.Math.Abs(Elrevia.Delphi.Units.System.Frac((double)Value)))
        { 
            TDateTime NewValue = Value;
            TDateTime OldValue = FDateTime;
            // ReplaceDate keeps NewValue's time and takes OldValue's date, so only the time moves.
            // Old 45000.25 (6:00) with Value 0.5 gives 45000.5 (12:00).
            SysUtils.ReplaceDate(ref NewValue, OldValue);
            // A combined value of exactly 0.0 counts as empty. It arises when the stored date part
            // is 0 and the new time is midnight; for example, old 0.25 with Value 1.0 gives 0.0.
            // Without a checkbox that value raises EDateTimeError; with one, the control is only
            // unchecked and repainted.
            if (NewValue == (TDateTime)0.0) 
            { 
                if (!FShowCheckbox)
                    throw new EDateTimeError(ComStrs.sNeedAllowNone);
                FChecked = false; 
                Invalidate(); 
            } 
            else 
                SetDateTime(NewValue); 
        } 
    }

    /* TDateTimePicker.CMColorChanged */
    [MessageMethod(Controls.CM_COLORCHANGED)]
    public virtual void CMColorChanged(ref TMessage Message)
    {
        // After the base handler runs, the whole client area is invalidated with erase (-1 as
        // true) so the native control repaints in the new color.
        base.CMColorChanged(ref Message); 
        Windows.InvalidateRect(Handle, IntPtr.Zero, (LongBool)(-1)); 
    }

    /* TDateTimePicker.CMFontChanged */
    [MessageMethod(Controls.CM_FONTCHANGED)]
    public virtual void CMFontChanged(ref TMessage Message)
    {
        base.CMFontChanged(ref Message); 
        // The height is recomputed from the current font before the repaint, so the control's size
        // matches the text it draws.
        AdjustHeight(); 
        Windows.InvalidateRect(Handle, IntPtr.Zero, (LongBool)(-1)); 
    }

    /* TDateTimePicker.CNNotify */
    [MessageMethod(Controls.CN_NOTIFY)]
    public virtual void CNNotify(ref TWMNotifyDT Message)
    {
        // Handles the native picker's notifications, which arrive here as CN_NOTIFY. Result starts
        // at 0, and codes not listed below go to DefaultHandler.
        TDateTime NewDate = default;
        bool AllowChange = true;
        String dtString;
        tagNMDATETIMESTRING DTString;
        tagNMHDR Hdr = Message.NMHdr; 
        Message.Result = 0;
        switch (Hdr.code)
        {
            // The wide and ANSI forms of the user-string notification share one handler, which
            // reads the typed text from pszUserString.
            case CommCtrl.DTN_USERSTRINGW:
            case CommCtrl.DTN_USERSTRINGA:
            {
                DTString = Message.NMDateTimeString; 
                dtString = Marshal.PtrToStringAuto(DTString.pszUserString); 
                // The typed text is parsed with the application's date-time rules before the
                // handler sees it. Text that does not parse is left to OnUserInput to read, and
                // raises only when there is no handler.
                try
                {
                    NewDate = SysUtils.StrToDateTime(dtString); 
                }
                catch (EConvertError) when (FOnUserInput != null)
                {
                }
                // Without a handler, the parsed date is accepted as it is. A handler receives the
                // raw text and can replace NewDate, or veto the change by clearing AllowChange.
                if (FOnUserInput != null)
                    FOnUserInput(this, dtString, ref NewDate, ref AllowChange);
                else 
                    AllowChange = true; 
                // dwFlags is the GDT code returned to the control: 0 (GDT_VALID) accepts st as the
                // new value, and 1 (GDT_NONE) reports no date.
                if (!AllowChange) 
                    DTString.dwFlags = 1; 
                else 
                    DTString.dwFlags = 0; 
                SysUtils.DateTimeToSystemTime(NewDate, ref DTString.st); 
                // The notification data was read into a local, so the flags and st set above reach
                // the control only through this assignment back into Message.
                Message.NMDateTimeString = DTString; 
                break;
            }
            case CommCtrl.DTN_DATETIMECHANGE:
            {
                // There are three cases. While the calendar is dropped down, only the pending
                // value is tracked; an empty time with a checkbox means the user unchecked it;
                // otherwise a valid time is committed. Change fires after every branch, even when
                // none matched.
                var NMDateTimeChange = Message.NMDateTimeChange;
                // During drop-down, FDateTime is written directly without SetDate, so the full
                // setter path runs only once, at close-up, using FLastChange.
                if (FDroppedDown && NMDateTimeChange.dwFlags == CommCtrl.GDT_VALID)
                { 
                    FLastChange = NMDateTimeChange.st; 
                    FDateTime = SysUtils.SystemTimeToDateTime(FLastChange); 
                } 
                else 
                if (FShowCheckbox && ComCtrls.SystemTimeIsNull(NMDateTimeChange.st)) 
                    FChecked = false; 
                else 
                if (NMDateTimeChange.dwFlags == CommCtrl.GDT_VALID) 
                { 
                    FLastChange = NMDateTimeChange.st; 
                    NewDate = SysUtils.SystemTimeToDateTime(NMDateTimeChange.st); 
                    // Kind decides which part is taken from the control. dtkDate replaces the
                    // value through SetDate; any other kind goes through SetTime, which keeps the
                    // old date and changes only the time of day.
                    if (Kind == TDateTimeKind.dtkDate) 
                        SetDate(NewDate); 
                    else 
                        SetTime(NewDate); 
                    // A valid value while the checkbox is shown means the box is ticked.
                    if (FShowCheckbox) 
                        FChecked = true; 
                } 
                Change(); 
                break;
            }
            case CommCtrl.DTN_DROPDOWN:
            {
                // FLastChange is seeded with the current Date, so a close-up with no selection
                // reapplies that same date.
                SysUtils.DateTimeToSystemTime(Date, ref FLastChange); 
                FDroppedDown = true; 
                if (FOnDropDown != null) 
                    FOnDropDown(this);
                break;
            }
            case CommCtrl.DTN_CLOSEUP:
            {
                FDroppedDown = false; 
                // Commits the last valid drop-down selection through SetDate, the setter path that
                // the changes during drop-down skipped.
                SetDate(SysUtils.SystemTimeToDateTime(FLastChange)); 
                if (FOnCloseUp != null) 
                    FOnCloseUp(this);
                break;
            }
            default:
            {
                // DefaultHandler takes an object by reference, so the message is boxed, handled,
                // and then cast back into Message.
                object Msg = Message;
                DefaultHandler(ref Msg);
                Message = Msg as TWMNotifyDT;
                break;
            }
        }
    }

    /* TDateTimePicker.SetFormat */
    internal void SetFormat(string Value)
    {
        // The ordinal comparison sends only an exact text change. The format string goes straight
        // to the window through DateTime_SetFormat, and CreateWnd sends it again after a rebuild.
        if (String.CompareOrdinal(FFormat, Value) != 0)
        { 
            FFormat = Value; 
            CommCtrl.DateTime_SetFormat(Handle, FFormat); 
        } 
    }

    /* TDateTimePicker.CheckEmptyDate */
    protected internal override void CheckEmptyDate()
    { 
        // Empty dates are allowed only with ShowCheckbox. Without it, an EDateTimeError is raised;
        // with it, the picker just becomes unchecked and repaints.
        if (!FShowCheckbox)
            throw new EDateTimeError(ComStrs.sNeedAllowNone);
        FChecked = false; 
        Invalidate(); 
    }

    /* TDateTimePicker.CreateParams */
    protected internal override void CreateParams(ref TCreateParams Params)
    { 
        // CalAlign is a local copy, so mirroring it for right-to-left layout never changes the
        // stored FCalAlignment.
        TDTCalAlignment CalAlign = FCalAlignment;
        base.CreateParams(ref Params); 
        // CreateSubClass bases the window on the common-controls picker class. That class reads
        // the style bits below only at creation, which is why several setters call RecreateWnd.
        CreateSubClass(ref Params, CommCtrl.DATETIMEPICK_CLASS);
        if (FDateMode == TDTDateMode.dmUpDown)
            Params.Style |= CommCtrl.DTS_UPDOWN;
        // A time picker gets DTS_TIMEFORMAT and ignores DateFormat. A date picker takes its style
        // from FormatStyles, indexed by the ordinal of FDateFormat.
        if (FKind == TDateTimeKind.dtkTime) 
            Params.Style |= CommCtrl.DTS_TIMEFORMAT; 
        else 
            Params.Style |= FormatStyles[(int)(FDateFormat)];
        // Under right-to-left layout the two alignments swap: dtaLeft ends up as DTS_RIGHTALIGN,
        // and dtaRight as the default left alignment.
        if (UseRightToLeftAlignment())
        { 
            if (CalAlign == TDTCalAlignment.dtaLeft) 
                CalAlign = TDTCalAlignment.dtaRight; 
            else 
                CalAlign = TDTCalAlignment.dtaLeft; 
        } 
        if (CalAlign == TDTCalAlignment.dtaRight)
            Params.Style |= CommCtrl.DTS_RIGHTALIGN;
        if (FParseInput)
            Params.Style |= CommCtrl.DTS_APPCANPARSE;
        // DTS_SHOWNONE is the style that gives the control its checkbox, so ShowCheckbox takes
        // effect only through this bit.
        if (FShowCheckbox)
            Params.Style |= CommCtrl.DTS_SHOWNONE;   
        ref TWndClassInfo WindowClass = ref Params.WindowClass;
        // Clearing CS_HREDRAW and CS_VREDRAW keeps the window class from repainting its whole area
        // whenever its width or height changes.
        WindowClass.style = WindowClass.style & ~(uint)(Windows.CS_HREDRAW | Windows.CS_VREDRAW); 
    }

    /* TDateTimePicker.CreateWnd */
    protected internal override void CreateWnd()
    { 
        // FChecked is saved before the base creates the window, because anything reaching
        // MsgSetDateTime during creation may overwrite it. SetChecked then restores the value and
        // syncs the checkbox.
        bool AChecked = FChecked; 
        base.CreateWnd(); 
        SetChecked(AChecked); 
        // A null or empty Format leaves the control's own format in place. A non-empty one is sent
        // again so the new window shows it.
        if ((FFormat?.Length ?? 0) > 0)
            CommCtrl.DateTime_SetFormat(Handle, FFormat);
    }

    /* TDateTimePicker.Change */
    protected internal virtual void Change()
    { 
        // Raised from CNNotify after each DTN_DATETIMECHANGE. Overrides can add work before or
        // after calling this base version.
        if (FOnChange != null) 
            FOnChange(this); 
    }

    /* TDateTimePicker.GetCalendarHandle */
    [return: HWND]
    protected internal override uint GetCalendarHandle()
    {
        uint result = 0;
        // The drop-down calendar is a separate window that exists only while dropped down, so this
        // handle can be 0 at other times.
        result = CommCtrl.DateTime_GetMonthCal(Handle); 
        return result;
    }

    /* TDateTimePicker.MsgSetCalColors */
    protected internal override bool MsgSetCalColors(int ColorIndex, TColor ColorValue)
    {
        // Without a window, nothing is sent and true is returned. With one, the result is false
        // only when the control answers CLR_NONE; any previous color counts as success.
        bool result = true;
        if (HandleAllocated()) 
            result = CommCtrl.DateTime_SetMonthCalColor(Handle, (uint)(ColorIndex), (uint)(ColorValue)) != unchecked((uint)CommCtrl.CLR_NONE); 
        return result;
    }

    /* TDateTimePicker.MsgSetDateTime */
    protected internal override bool MsgSetDateTime(_SYSTEMTIME Value)
    {
        // Returns true without sending anything when there is no window or a send is already in
        // progress.
        bool result = true;
        if (HandleAllocated() && !FChanging)
        { 
            // FChanging blocks reentry: the send can raise DTN_DATETIMECHANGE, whose handler calls
            // SetDate or SetTime and could come back here. The finally block clears the flag even
            // if the send throws.
            FChanging = true;
            try 
            { 
                result = (int)CommCtrl.DateTime_SetSystemTime(Handle, CommCtrl.GDT_VALID, Value) != 0; 
                // With a checkbox, the checked state follows the success of the send. The
                // exception is loading or recreating, when the streamed or saved FChecked is left
                // as it is.
                if (FShowCheckbox && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && (ControlState & TControlState.csRecreating) == 0) 
                    FChecked = result; 
            } 
            finally 
            {
                FChanging = false; 
            } 
        } 
        return result;
    }

    /* TDateTimePicker.MsgSetRange */
    protected internal override bool MsgSetRange(int Flags, _SYSTEMTIME[] SysTime)
    { 
        // The array is cloned, so the native call receives a copy rather than the caller's array.
        SysTime = (_SYSTEMTIME[])SysTime.Clone();
        bool result = true;
        // Flags holds the GDTR bits that say which ends of the range are given. A value of 0 sends
        // nothing and returns true.
        if (HandleAllocated() && Flags != 0)
            result = (int)CommCtrl.DateTime_SetRange(Handle, (uint)(Flags), SysTime) != 0;
        return result;
    }

    /* TDateTimePicker.Create */
    public TDateTimePicker(Component AOwner) : base(AOwner)
    { 
        // The calendar exception class is set to EDateTimeError's metaclass, the same error type
        // that CheckEmptyDate and SetTime raise.
        FCalExceptionClass = EDateTimeError.MetaEDateTimeError.Instance;
        FChanging = false;
        // FLastChange starts as the SYSTEMTIME of the initial FDateTime, so it holds a defined
        // value before the first drop-down.
        SysUtils.DateTimeToSystemTime(FDateTime, ref FLastChange);
        FShowCheckbox = false;
        FChecked = true;
        // csFixedHeight marks the height as fixed, matching the font-based AdjustHeight call
        // below.
        ControlStyle = ControlStyle | TControlStyle.csFixedHeight | TControlStyle.csReflector; 
        Color = TColor.clWindow; 
        ParentColor = false; 
        TabStop = true; 
        // The width defaults to 186 pixels, while the height comes from the font rather than from
        // a constant.
        Width = 186;
        AdjustHeight(); 
        // These defaults match the DefaultValue attributes declared on CalAlignment, DateFormat,
        // DateMode, Kind and ParseInput.
        FCalAlignment = TDTCalAlignment.dtaLeft; 
        FDateFormat = TDTDateFormat.dfShort; 
        FDateMode = TDTDateMode.dmComboBox; 
        FKind = TDateTimeKind.dtkDate; 
        FParseInput = false;
    }

    static TDateTimePicker()
    {
        // Forces the ComCtrls unit's static constructor to run first, so its statics are ready
        // before any picker is used.
        RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
    }

    /// <summary>
    /// Hidden from the designer; reads and writes go straight to the base calendar's DateTime.
    /// </summary>
    [BrowsableAttribute(false)]
    public new TDateTime DateTime {
        get {
            TDateTime result = base.DateTime;
            return result;
        }
        set {
            base.DateTime = value;
        }
    }

    /// <summary>
    /// A read-only view of FDroppedDown, which CNNotify sets on DTN_DROPDOWN and clears on
    /// DTN_CLOSEUP.
    /// </summary>
    [BrowsableAttribute(false)]
    public bool DroppedDown {
        get {
            bool result = FDroppedDown;
            return result;
        }
    }


    /// <summary>
    /// Re-published base properties like this one only forward to the base and add designer
    /// attributes. The same holds for the other new properties below that read base members.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TAlign.alNone)]
    public new TAlign Align {
        get {
            TAlign result = base.Align;
            return result;
        }
        set {
            base.Align = value;
        }
    }

    /* TDateTimePicker.get_Anchors */
    public TAnchors get_Anchors() {
        // Anchors, BiDiMode, Enabled, Font, Visible and similar members use get_, set_ and stored_
        // method groups that forward to the base instead of a property.
        TAnchors result = base.Anchors;
        return result;
    }
    public void set_Anchors(TAnchors Value) {
        base.Anchors = Value;
    }
    /* TDateTimePicker.stored_Anchors */
    public bool stored_Anchors() {
        // The stored_ methods defer to the base class's stored_ result rather than deciding here.
        bool result = base.stored_Anchors();
        return result;
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(typeof(TBevelEdges), "beTop, beLeft, beRight, beBottom")]
    public new TBevelEdges BevelEdges {
        get {
            TBevelEdges result = base.BevelEdges;
            return result;
        }
        set {
            base.BevelEdges = value;
        }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TBevelCut.bvRaised)]
    public new TBevelCut BevelInner {
        get {
            TBevelCut result = base.BevelInner;
            return result;
        }
        set {
            base.BevelInner = value;
        }
    }


    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TBevelCut.bvLowered)]
    public new TBevelCut BevelOuter {
        get {
            TBevelCut result = base.BevelOuter;
            return result;
        }
        set {
            base.BevelOuter = value;
        }
    }


    [DefaultValueAttribute(TBevelKind.bkNone)]
    [BrowsableAttribute(true)]
    public new TBevelKind BevelKind {
        get {
            TBevelKind result = base.BevelKind;
            return result;
        }
        set {
            base.BevelKind = value;
        }
    }


    [BrowsableAttribute(true)]
    [DefaultValueAttribute(1)]
    public new TBevelWidth BevelWidth {
        get {
            TBevelWidth result = base.BevelWidth;
            return result;
        }
        set {
            base.BevelWidth = value;
        }
    }

    /* TDateTimePicker.get_BiDiMode */
    public TBiDiMode get_BiDiMode() {
        TBiDiMode result = base.BiDiMode;
        return result;
    }
    public void set_BiDiMode(TBiDiMode Value) {
        base.BiDiMode = Value;
    }
    /* TDateTimePicker.stored_BiDiMode */
    public bool stored_BiDiMode() {
        bool result = base.stored_BiDiMode();
        return result;
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TDTCalAlignment.dtaLeft)]
    public TDTCalAlignment CalAlignment {
        get {
            TDTCalAlignment result = FCalAlignment;
            return result;
        }
        set {
            SetCalAlignment(value);
        }
    }


    [BrowsableAttribute(true)]
    public TMonthCalColors CalColors {
        get {
            TMonthCalColors result = base.CalColors;
            return result;
        }
        set {
            base.CalColors = value;
        }
    }

    [BrowsableAttribute(true)]
    public new TSizeConstraints Constraints {
        get {
            TSizeConstraints result = base.Constraints;
            return result;
        }
        set {
            base.Constraints = value;
        }
    }

    [TDate()]
    [BrowsableAttribute(true)]
    public new TDateTime Date {
        [return: TDate]
        get {
            TDateTime result = base.Date;
            return result;
        }
        [param: TDate]
        set {
            base.Date = value;
        }
    }

    [BrowsableAttribute(true)]
    public string Format {
        get {
            string result = FFormat;
            return result;
        }
        set {
            SetFormat(value);
        }
    }

    [TTime()]
    [BrowsableAttribute(true)]
    public new TDateTime Time {
        [return: TTime]
        get {
            TDateTime result = GetTime();
            return result;
        }
        [param: TTime]
        set {
            SetTime(value);
        }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(false)]
    public bool ShowCheckbox {
        get {
            bool result = FShowCheckbox;
            return result;
        }
        set {
            SetShowCheckbox(value);
        }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute(true)]
    public bool Checked {
        get {
            bool result = FChecked;
            return result;
        }
        set {
            SetChecked(value);
        }
    }

    /* TDateTimePicker.get_Color */
    public new TColor get_Color() {
        TColor result = base.Color;
        return result;
    }
    public new void set_Color(TColor Value) {
        base.Color = Value;
    }

    /* TDateTimePicker.stored_Color */
    public new bool stored_Color() {
        // Unlike the other stored_ methods, this one always returns true, whatever the Color
        // value.
        bool result =
            true;
        return result;
    }

    [DefaultValueAttribute(TDTDateFormat.dfShort)]
    [BrowsableAttribute(true)]
    public TDTDateFormat DateFormat {
        get {
            TDTDateFormat result = FDateFormat;
            return result;
        }
        set {
            SetDateFormat(value);
        }
    }


    [DefaultValueAttribute(TDTDateMode.dmComboBox)]
    [BrowsableAttribute(true)]
    public TDTDateMode DateMode {
        get {
            TDTDateMode result = FDateMode;
            return result;
        }
        set {
            SetDateMode(value);
        }
    }

    [DefaultValueAttribute(TCursor.crDrag)]
    [BrowsableAttribute(true)]
    public TCursor DragCursor {
        get {
            TCursor result = base.DragCursor;
            return result;
        }
        set {
            base.DragCursor = value;
        }
    }


    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TDragKind.dkDrag)]
    public new TDragKind DragKind {
        get {
            TDragKind result = base.DragKind;
            return result;
        }
        set {
            base.DragKind = value;
        }
    }

    [DefaultValueAttribute(TDragMode.dmManual)]
    [BrowsableAttribute(true)]
    public new TDragMode DragMode {
        get {
            TDragMode result = base.DragMode;
            return result;
        }
        set {
            base.DragMode = value;
        }
    }

    /* TDateTimePicker.get_Enabled */
    public bool get_Enabled() {
        bool result = base.Enabled;
        return result;
    }
    public void set_Enabled(bool Value) {
        base.Enabled = Value;
    }
    /* TDateTimePicker.stored_Enabled */
    public bool stored_Enabled() {
        bool result = base.stored_Enabled();
        return result;
    }

    /* TDateTimePicker.get_Font */
    public TFont get_Font() {
        TFont result = base.Font;
        return result;
    }
    public void set_Font(TFont Value) {
        base.Font = Value;
    }
    /* TDateTimePicker.stored_Font */
    public bool stored_Font() {
        bool result = base.stored_Font();
        return result;
    }

    [DefaultValueAttribute(TImeMode.imDontCare)]
    [BrowsableAttribute(true)]
    public new TImeMode ImeMode {
        get {
            TImeMode result = base.ImeMode;
            return result;
        }
        set {
            base.ImeMode = value;
        }
    }

    [TImeName()]
    [BrowsableAttribute(true)]
    public new string ImeName {
        [return: TImeName]
        get {
            string result = base.ImeName;
            return result;
        }
        [param: TImeName]
        set {
            base.ImeName = value;
        }
    }


    [BrowsableAttribute(true)]
    [DefaultValueAttribute(TDateTimeKind.dtkDate)]
    public TDateTimeKind Kind {
        get {
            TDateTimeKind result = FKind;
            return result;
        }
        set {
            SetKind(value);
        }
    }

    /* TDateTimePicker.get_MaxDate */
    [return: TDate()]
    public new TDateTime get_MaxDate() {
        TDateTime result = base.get_MaxDate();
        return result;
    }
    /// <summary>
    /// MaxDate and MinDate only forward to the base class's accessors; the TDate attribute marks
    /// them as date values.
    /// </summary>
    public new void set_MaxDate([TDate()] TDateTime Value) {
        base.set_MaxDate(Value);
    }
    /* TDateTimePicker.stored_MaxDate */
    public bool stored_MaxDate() {
        bool result = base.stored_MaxDate();
        return result;
    }

    /* TDateTimePicker.get_MinDate */
    [return: TDate()]
    public new TDateTime get_MinDate() {
        TDateTime result = base.get_MinDate();
        return result;
    }
    public new void set_MinDate([TDate()] TDateTime Value) {
        base.set_MinDate(Value);
    }
    /* TDateTimePicker.stored_MinDate */
    public bool stored_MinDate() {
        bool result = base.stored_MinDate();
        return result;
    }

    [DefaultValue(false)]
    [Browsable(true)]
    public bool ParseInput {
        get {
            bool result = FParseInput;
            return result;
        }
        set {
            SetParseInput(value);
        }
    }


    [DefaultValueAttribute(true)]
    [BrowsableAttribute(true)]
    public new bool ParentBiDiMode {
        get {
            bool result = base.ParentBiDiMode;
            return result;
        }
        set {
            base.ParentBiDiMode = value;
        }
    }


    [DefaultValue(false)]
    [Browsable(true)]
    public new bool ParentColor {
        get {
            bool result = base.ParentColor;
            return result;
        }
        set {
            base.ParentColor = value;
        }
    }


    [DefaultValueAttribute(true)]
    [BrowsableAttribute(true)]
    public new bool ParentFont {
        get {
            bool result = base.ParentFont;
            return result;
        }
        set {
            base.ParentFont = value;
        }
    }


    [DefaultValueAttribute(true)]
    [BrowsableAttribute(true)]
    public new bool ParentShowHint {
        get {
            bool result = base.ParentShowHint;
            return result;
        }
        set {
            base.ParentShowHint = value;
        }
    }

    [BrowsableAttribute(true)]
    public new TPopupMenu PopupMenu {
        get {
            TPopupMenu result = base.PopupMenu;
            return result;
        }
        set {
            base.PopupMenu = value;
        }
    }

    /* TDateTimePicker.get_ShowHint */
    public new bool get_ShowHint() {
        bool result = base.ShowHint;
        return result;
    }
    public new void set_ShowHint(bool Value) {
        base.ShowHint = Value;
    }
    /* TDateTimePicker.stored_ShowHint */
    public new bool stored_ShowHint() {
        bool result = base.stored_ShowHint();
        return result;
    }

    [DefaultValueAttribute((short)(-1))]
    [BrowsableAttribute(true)]
    public new TTabOrder TabOrder {
        get {
            TTabOrder result = base.TabOrder;
            return result;
        }
        set {
            base.TabOrder = value;
        }
    }


    [BrowsableAttribute(true)]
    [DefaultValueAttribute(true)]
    public new bool TabStop {
        get {
            bool result = base.TabStop;
            return result;
        }
        set {
            base.TabStop = value;
        }
    }

    /* TDateTimePicker.get_Visible */
    public bool get_Visible() {
        bool result = base.Visible;
        return result;
    }
    public new void set_Visible(bool Value) {
        base.Visible = Value;
    }
    /* TDateTimePicker.stored_Visible */
    public bool stored_Visible() {
        bool result = base.stored_Visible();
        return result;
    }

    /* TDateTimePicker.get_OnClick */
    public new TNotifyEvent get_OnClick() {
        TNotifyEvent result = base.get_OnClick();
        return result;
    }
    public new void set_OnClick(TNotifyEvent Value) {
        base.set_OnClick(Value);
    }
    /* TDateTimePicker.stored_OnClick */
    public new bool stored_OnClick() {
        bool result = base.stored_OnClick();
        return result;
    }
    /// <summary>
    /// Base events are re-exposed by forwarding add and remove to the matching base event, so these
    /// handlers combine as usual.
    /// </summary>
    public new event TNotifyEvent OnClick {
        add {
            base.OnClick += value;
        }
        remove {
            base.OnClick -= value;
        }
    }


    /* TDateTimePicker.get_OnCloseUp */
    public TNotifyEvent get_OnCloseUp() {
        TNotifyEvent result = FOnCloseUp;
        return result;
    }
    public void set_OnCloseUp(TNotifyEvent Value) {
        FOnCloseUp = Value;
    }
    /// <summary>
    /// OnCloseUp holds one handler. Add replaces whatever was stored, and remove clears it only
    /// when the same delegate is passed, so handlers do not combine.
    /// </summary>
    public event TNotifyEvent OnCloseUp {
        add {
            set_OnCloseUp(value);
        }
        remove {
            if (ReferenceEquals(get_OnCloseUp(), value))
                set_OnCloseUp(null);
        }
    }

    /* TDateTimePicker.get_OnChange */
    public TNotifyEvent get_OnChange() {
        TNotifyEvent result = FOnChange;
        return result;
    }
    public void set_OnChange(TNotifyEvent Value) {
        FOnChange = Value;
    }
    /// <summary>
    /// OnChange uses the same single-handler scheme, and Change reads the stored field.
    /// </summary>
    public event TNotifyEvent OnChange {
        add {
            set_OnChange(value);
        }
        remove {
            if (ReferenceEquals(get_OnChange(), value))
                set_OnChange(null);
        }
    }

    /* TDateTimePicker.get_OnContextPopup */
    public new TContextPopupEvent get_OnContextPopup() {
        TContextPopupEvent result = base.get_OnContextPopup();
        return result;
    }
    public new void set_OnContextPopup(TContextPopupEvent Value) {
        base.set_OnContextPopup(Value);
    }
    public new event TContextPopupEvent OnContextPopup {
        add {
            base.OnContextPopup += value;
        }
        remove {
            base.OnContextPopup -= value;
        }
    }


    /* TDateTimePicker.get_OnDropDown */
    public TNotifyEvent get_OnDropDown() {
        TNotifyEvent result = FOnDropDown;
        return result;
    }
    public void set_OnDropDown(TNotifyEvent Value) {
        FOnDropDown = Value;
    }
    /// <summary>
    /// Uses the same single-handler scheme as OnCloseUp. CNNotify calls it on DTN_DROPDOWN after
    /// DroppedDown has been set.
    /// </summary>
    public event TNotifyEvent OnDropDown {
        add {
            set_OnDropDown(value);
        }
        remove {
            if (ReferenceEquals(get_OnDropDown(), value))
                set_OnDropDown(null);
        }
    }

    /* TDateTimePicker.get_OnDblClick */
    public new TNotifyEvent get_OnDblClick() {
        TNotifyEvent result = base.get_OnDblClick();
        return result;
    }
    public new void set_OnDblClick(TNotifyEvent Value) {
        base.set_OnDblClick(Value);
    }
    public new event TNotifyEvent OnDblClick {
        add {
            base.OnDblClick += value;
        }
        remove {
            base.OnDblClick -= value;
        }
    }

    /* TDateTimePicker.get_OnDragDrop */
    public new TDragDropEvent get_OnDragDrop() {
        TDragDropEvent result = base.get_OnDragDrop();
        return result;
    }
    public new void set_OnDragDrop(TDragDropEvent Value) {
        base.set_OnDragDrop(Value);
    }
    public new event TDragDropEvent OnDragDrop {
        add {
            base.OnDragDrop += value;
        }
        remove {
            base.OnDragDrop -= value;
        }
    }

    /* TDateTimePicker.get_OnDragOver */
    public new TDragOverEvent get_OnDragOver() {
        TDragOverEvent result = base.get_OnDragOver();
        return result;
    }
    public new void set_OnDragOver(TDragOverEvent Value) {
        base.set_OnDragOver(Value);
    }
    public new event TDragOverEvent OnDragOver {
        add {
            base.OnDragOver += value;
        }
        remove {
            base.OnDragOver -= value;
        }
    }

    /* TDateTimePicker.get_OnEndDock */
    public new TEndDragEvent get_OnEndDock() {
        TEndDragEvent result = base.get_OnEndDock();
        return result;
    }
    public new void set_OnEndDock(TEndDragEvent Value) {
        base.set_OnEndDock(Value);
    }
    public new event TEndDragEvent OnEndDock {
        add {
            base.OnEndDock += value;
        }
        remove {
            base.OnEndDock -= value;
        }
    }

    /* TDateTimePicker.get_OnEndDrag */
    public new TEndDragEvent get_OnEndDrag() {
        TEndDragEvent result = base.get_OnEndDrag();
        return result;
    }
    public new void set_OnEndDrag(TEndDragEvent Value) {
        base.set_OnEndDrag(Value);
    }
    public new event TEndDragEvent OnEndDrag {
        add {
            base.OnEndDrag += value;
        }
        remove {
            base.OnEndDrag -= value;
        }
    }

    /* TDateTimePicker.get_OnEnter */
    public new TNotifyEvent get_OnEnter() {
        TNotifyEvent result = base.get_OnEnter();
        return result;
    }
    public new void set_OnEnter(TNotifyEvent Value) {
        base.set_OnEnter(Value);
    }
    public new event TNotifyEvent OnEnter {
        add {
            base.OnEnter += value;
        }
        remove {
            base.OnEnter -= value;
        }
    }

    /* TDateTimePicker.get_OnExit */
    public new TNotifyEvent get_OnExit() {
        TNotifyEvent result = base.get_OnExit();
        return result;
    }
    public new void set_OnExit(TNotifyEvent Value) {
        base.set_OnExit(Value);
    }
    public new event TNotifyEvent OnExit {
        add {
            base.OnExit += value;
        }
        remove {
            base.OnExit -= value;
        }
    }

    /* TDateTimePicker.get_OnKeyDown */
    public new TKeyEvent get_OnKeyDown() {
        TKeyEvent result = base.get_OnKeyDown();
        return result;
    }
    public new void set_OnKeyDown(TKeyEvent Value) {
        base.set_OnKeyDown(Value);
    }
    public new event TKeyEvent OnKeyDown {
        add {
            base.OnKeyDown += value;
        }
        remove {
            base.OnKeyDown -= value;
        }
    }

    /* TDateTimePicker.get_OnKeyPress */
    public new TKeyPressEvent get_OnKeyPress() {
        TKeyPressEvent result = base.get_OnKeyPress();
        return result;
    }
    public new void set_OnKeyPress(TKeyPressEvent Value) {
        base.set_OnKeyPress(Value);
    }
    public new event TKeyPressEvent OnKeyPress {
        add {
            base.OnKeyPress += value;
        }
        remove {
            base.OnKeyPress -= value;
        }
    }

    /* TDateTimePicker.get_OnKeyUp */
    public new TKeyEvent get_OnKeyUp() {
        TKeyEvent result = base.get_OnKeyUp();
        return result;
    }
    public new void set_OnKeyUp(TKeyEvent Value) {
        base.set_OnKeyUp(Value);
    }
    public new event TKeyEvent OnKeyUp {
        add {
            base.OnKeyUp += value;
        }
        remove {
            base.OnKeyUp -= value;
        }
    }

    /* TDateTimePicker.get_OnMouseEnter */
    public new TNotifyEvent get_OnMouseEnter() {
        TNotifyEvent result = base.get_OnMouseEnter();
        return result;
    }
    public new void set_OnMouseEnter(TNotifyEvent Value) {
        base.set_OnMouseEnter(Value);
    }
    public new event TNotifyEvent OnMouseEnter {
        add {
            base.OnMouseEnter += value;
        }
        remove {
            base.OnMouseEnter -= value;
        }
    }

    /* TDateTimePicker.get_OnMouseLeave */
    public new TNotifyEvent get_OnMouseLeave() {
        TNotifyEvent result = base.get_OnMouseLeave();
        return result;
    }
    public new void set_OnMouseLeave(TNotifyEvent Value) {
        base.set_OnMouseLeave(Value);
    }
    public new event TNotifyEvent OnMouseLeave {
        add {
            base.OnMouseLeave += value;
        }
        remove {
            base.OnMouseLeave -= value;
        }
    }

    /* TDateTimePicker.get_OnStartDock */
    public new TStartDockEvent get_OnStartDock() {
        TStartDockEvent result = base.get_OnStartDock();
        return result;
    }
    public new void set_OnStartDock(TStartDockEvent Value) {
        base.set_OnStartDock(Value);
    }
    public new event TStartDockEvent OnStartDock {
        add {
            base.OnStartDock += value;
        }
        remove {
            base.OnStartDock -= value;
        }
    }

    /* TDateTimePicker.get_OnStartDrag */
    public new TStartDragEvent get_OnStartDrag() {
        TStartDragEvent result = base.get_OnStartDrag();
        return result;
    }
    public new void set_OnStartDrag(TStartDragEvent Value) {
        base.set_OnStartDrag(Value);
    }
    public new event TStartDragEvent OnStartDrag {
        add {
            base.OnStartDrag += value;
        }
        remove {
            base.OnStartDrag -= value;
        }
    }


    /* TDateTimePicker.get_OnUserInput */
    public TDTParseInputEvent get_OnUserInput() {
        TDTParseInputEvent result = FOnUserInput;
        return result;
    }
    public void set_OnUserInput(TDTParseInputEvent Value) {
        FOnUserInput = Value;
    }
    /// <summary>
    /// Also single-handler. When set, CNNotify passes it the typed text and catches the parse error
    /// instead of letting it escape.
    /// </summary>
    public event TDTParseInputEvent OnUserInput {
        add {
            set_OnUserInput(value);
        }
        remove {
            if (ReferenceEquals(get_OnUserInput(), value))
                set_OnUserInput(null);
        }
    }

    /// <summary>
    /// The metaclass object for TDateTimePicker. It is linked to the TCommonCalendar metaclass as
    /// its parent, so code holding this class reference can create pickers from an owner.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTDateTimePicker : TCommonCalendar.MetaTCommonCalendar
    {
        public MetaTDateTimePicker()
        {
            FInstanceTypeHandle = typeof(TDateTimePicker).TypeHandle;
            FClassParent = TCommonCalendar.MetaTCommonCalendar.Instance;
        }

        /// <summary>
        /// The shared instance that serves as this type's class reference.
        /// </summary>
        public static TDateTimePicker.MetaTDateTimePicker Instance = new TDateTimePicker.MetaTDateTimePicker();

        static MetaTDateTimePicker()
        {
            // Running TDateTimePicker's static constructor first means the ComCtrls unit is
            // initialized before any picker is made through this metaclass.
            RuntimeHelpers.RunClassConstructor(typeof(TDateTimePicker).TypeHandle);
        }

        /* TDateTimePicker.MetaTDateTimePicker.Create */
        public override Object Create(Component AOwner)
        {
            // Builds the picker through its public constructor, so the same defaults apply as with
            // direct construction.
            Object result = new TDateTimePicker(AOwner);
            return result;
        }
    
    }

}
