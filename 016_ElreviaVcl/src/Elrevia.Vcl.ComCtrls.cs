/*
 * Wraps a native month-calendar common control as an abstract VCL control. The current date, an
 * optional end date for multi-selection, min/max limits and display options are kept in fields,
 * and each setter pushes its value to the window only when a handle exists. Setters check the
 * limits, send the matching message, and throw without changing the field if the window rejects
 * it; with no handle they only store the value. CreateWnd replays all stored state onto each newly
 * created window, the range before the selection. A zero date means "no limit" or "no end date"
 * throughout.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;



namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
    public abstract class TCommonCalendar : TWinControl
    {
        #region Constructors
    
        public TCommonCalendar(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // The date common-control classes are checked before any calendar state is set up. A
            // zero min or max date means that bound is off: SetRange, CheckValidDate and the
            // stored_ methods all skip a zero bound.
            Elrevia.Vcl.Units.ComCtrls.CheckCommonControl(Elrevia.Vcl.Units.ComCtrls.ICC_DATE_CLASSES);
            FCalExceptionClass = ECommonCalendarError.ww.bdr;
            FShowToday = true;
            FShowTodayCircle = true;
            ControlStyle = Elrevia.Vcl.TControlStyle.csClickEvents | Elrevia.Vcl.TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReflector;
            FCalColors = new TMonthCalColors(this);
            FDateTime = TDateTime.Now();
            FFirstDayOfWeek = Elrevia.Vcl.TCalDayOfWeek.dowLocaleDefault;
            // Defaults that CreateWnd later pushes to the window: at most 31 selectable days and a
            // scroll step of one month.
            FMaxSelectRange = 31;
            FMonthDelta = 1;
            FMaxDate = (Elrevia.Delphi.TDateTime)0d;
            FMinDate = (Elrevia.Delphi.TDateTime)0d;
        }

        #endregion
        #region Destructors

        /// <remarks>
        /// <para>
        /// Frees resources used by the instance.
        /// </para>
        /// </remarks>
        /// <seealso cref="TObject.Destroy()"/>
        public override void Dispose()
        {
            // The guard makes repeated Dispose calls harmless. FCalColors is owned by this control
            // and is freed only here, after the base has released the window.
            if (!Disposed_)  // allow multiple disposing
            {
                base.Dispose();
                FCalColors.Free();
                Disposed_ = true;
            }
        }
        #endregion

        #region Class Constructor Support

        static TCommonCalendar()
        {
            // Forces the ComCtrls unit's static state to be initialized before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls ).TypeHandle);
        }
        /// <summary><para>
        /// Provides the runtime type information for TCommonCalendar.
        /// </para></summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class wy : TWinControl.mg
        {
            public wy() : base ()
            {
                // Points the type record at TCommonCalendar and chains it to the TWinControl.mg
                // parent record.
                FInstanceTypeHandle = typeof(TCommonCalendar).TypeHandle;
                base.FClassParent = TWinControl.mg.atk;
            }
            static wy()
            {
                bdt = new wy();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCommonCalendar).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(Component AOwner)
            {
                // Returns null instead of an instance; TCommonCalendar is abstract.
                Object result = null;
                return result;
            } /* __n44d8890f883820620ec58307 */
        } /* wy */
        #endregion


        /// <remarks><para>Method</para></remarks>
        internal bool DoStoreEndDate()
        {
            // EndDate is streamed only in multi-select mode, since a single-date calendar keeps
            // FEndDate at zero.
            bool Result = FMultiSelect;
            return Result;
        }

        /// <remarks><para>Method</para></remarks>
        internal bool DoStoreMaxDate()
        {
            // A zero MaxDate is the "no limit" default and is not streamed.
            bool Result = FMaxDate != (Elrevia.Delphi.TDateTime)0d;
            return Result;
        }

        /// <remarks><para>Method</para></remarks>
        internal bool DoStoreMinDate()
        {
            bool Result = FMinDate != (Elrevia.Delphi.TDateTime)0d;
            return Result;
        }

        /// <remarks><para>Method</para></remarks>
        [return: Elrevia.Delphi.TDate]
        internal Elrevia.Delphi.TDateTime GetDate()
        {
            // Returns the full stored FDateTime, time part included; the TDate attribute only
            // marks the property as date-typed.
            Elrevia.Delphi.TDateTime Result = FDateTime;
            return Result;
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetCalColors(Elrevia.Vcl.TMonthCalColors Value)
        {
            // Copies the colors into the owned FCalColors instead of replacing the reference, so
            // Dispose still frees the right object; assigning the object to itself is skipped.
            if (!Object.Equals(FCalColors, Value))
            { 
                FCalColors.Assign(Value);
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
        {
            Elrevia.Delphi.TDateTime NewDateTime;
            Elrevia.Delphi.TDateTime TempTime;
            NewDateTime = Value;
            TempTime = FDateTime;
            // ReplaceTime is given the stored FDateTime, so the time part carries over from the
            // current value while the date comes from Value.
            NewDateTime = NewDateTime.ReplaceTime(TempTime);
            if (NewDateTime == (Elrevia.Delphi.TDateTime)0d)
            { 
                // CheckEmptyDate is an empty virtual hook here; a descendant can override it to
                // reject a zero date.
                CheckEmptyDate();
            }
            try
            {
                // Only the date part is checked against the limits. For example, with MaxDate
                // 45000, a value of 45000.9 truncates to 45000 and passes.
                CheckValidDate((Elrevia.Delphi.TDateTime)Elrevia.Delphi.TDateTime.op_Trunc(NewDateTime));
                SetDateTime(NewDateTime);
            }

            catch (Exception TempException2)
            {
                // A non-Exception throw arrives wrapped in RuntimeWrappedException; the wrapped
                // object is stored as CurrentException, and the original exception is then
                // rethrown unchanged.
                Exception RW_TempException2 = TempException2 is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)TempException2).WrappedException : TempException2;
                Elrevia.Delphi.Units.System.CurrentException = RW_TempException2;
                // Re-sends the unchanged FDateTime so the window shows the last accepted value
                // again.
                SetDateTime(FDateTime);
                throw;
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetDateTime(Elrevia.Delphi.TDateTime Value)
        {
            _SYSTEMTIME STValue = new _SYSTEMTIME();
            Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(Value, ref STValue);
            // In multi-select mode the value becomes the start of the range and the current
            // FEndDate is kept.
            if (FMultiSelect)
            { 
                SetSelectedRange(Value, FEndDate);
            } else
            {
                // With no handle the value is only stored; CreateWnd sends it later. If the window
                // rejects it, the throw happens before FDateTime is assigned, so the field keeps
                // the old value.
                if (HandleAllocated() && !MsgSetDateTime(STValue))
                { 
                    throw ECommonCalendarError.CreateRes(ECommonCalendarError.ww.bdr, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailSetCalDateTime"));
                } /*endif*/
                FDateTime = Value;
            } /*endif*/
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetEndDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
        {
            Elrevia.Delphi.TDateTime NewDate;
            NewDate = (Elrevia.Delphi.TDateTime)Elrevia.Delphi.TDateTime.op_Trunc(Value);
            // Only date parts are compared: with FEndDate 45000.75 and Value 45000.2 both truncate
            // to 45000 and nothing happens.
            if ((Elrevia.Delphi.TDateTime)Elrevia.Delphi.TDateTime.op_Trunc(FEndDate) != NewDate)
            {
                Value = NewDate + 0d;
                if (Value == (Elrevia.Delphi.TDateTime)0d)
                { 
                    CheckEmptyDate();
                }
                // The current start date stays, and only the end of the selection moves.
                SetSelectedRange(Date, NewDate);
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetMaxDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
        {
            string s;
            // A new maximum below a set minimum is rejected; the message shows the minimum
            // formatted with ShortDateFormat.
            if (FMinDate != (Elrevia.Delphi.TDateTime)0d && Value < FMinDate)
            {
                Elrevia.Delphi.ClassReference ExceptClass;
                ExceptClass = CalExceptionClass;
                string FormatStr = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMin");
                s = "";
                Elrevia.Delphi.TDateTime LimitDate = FMinDate;
                Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref s, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, LimitDate);
                Elrevia.Delphi.ClassReference Host = ExceptClass; string Format = FormatStr; object[] Args = new object[1] { s }; 
                {; throw ExceptionHelper.CreateFmt(Host, Format, Args);} /* throw */
            }
            if (FMaxDate != Value)
            { 
                // SetRange runs before FMaxDate is assigned, so if the window rejects the range,
                // the field keeps its old value. SetRange may also move the current or end date
                // into the new bounds.
                SetRange(FMinDate, Value);
                FMaxDate = Value;
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetMaxSelectRange(int Value)
        {
            // The window is only told in multi-select mode with a handle; otherwise the value is
            // just stored, and CreateWnd calls this again after the window is built.
            if (FMultiSelect && HandleAllocated() && Elrevia.Vcl.Units.CommCtrl.MonthCal_SetMaxSelCount(CalendarHandle, (uint)Value) == false)
            { 
                throw ECommonCalendarError.CreateRes(ECommonCalendarError.ww.bdr, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange"));
            }
            FMaxSelectRange = Value;
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetMinDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
        {
            string s;
            // Mirrors SetMaxDate: a new minimum above a set maximum is rejected, naming the
            // maximum in the message.
            if (FMaxDate != (Elrevia.Delphi.TDateTime)0d && Value > FMaxDate)
            {
                Elrevia.Delphi.ClassReference ExceptClass;
                ExceptClass = CalExceptionClass;
                string FormatStr = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMax");
                s = "";
                Elrevia.Delphi.TDateTime LimitDate = FMaxDate;
                Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref s, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, LimitDate);
                Elrevia.Delphi.ClassReference Host = ExceptClass; string Format = FormatStr; object[] Args = new object[1] { s }; 
                {; throw ExceptionHelper.CreateFmt(Host, Format, Args);} /* throw */
            }
            if (FMinDate != Value)
            { 
                SetRange(Value, FMaxDate);
                FMinDate = Value;
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetMultiSelect(bool Value)
        {
            if (FMultiSelect != Value)
            {
                FMultiSelect = Value;
                if (Value)
                { 
                    // A new multi-select range starts as the single current day; leaving
                    // multi-select clears the end date back to zero.
                    FEndDate = FDateTime;
                } else
                {
                    FEndDate = (Elrevia.Delphi.TDateTime)0d;
                } /*endif*/
                // The window is rebuilt, and CreateWnd then sends the range and the selection
                // again for the new mode.
                RecreateWnd();
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetRange([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime MinVal, [Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime MaxVal)
        {
            long cMinVal, cMaxVal;
            _SYSTEMTIME[] GDTR = new _SYSTEMTIME[2];
            uint GD = 0;
            long DT, ET;

            // Bounds are truncated to whole days. A truncated zero leaves that side unset.
            cMinVal = Elrevia.Delphi.TDateTime.op_Trunc(MinVal);
            cMaxVal = Elrevia.Delphi.TDateTime.op_Trunc(MaxVal);
            DT = Elrevia.Delphi.TDateTime.op_Trunc(FDateTime);
            ET = Elrevia.Delphi.TDateTime.op_Trunc(FEndDate);
            if (cMinVal != 0)
            {
                // Dates outside a new bound are moved onto it first. SetDate still checks against
                // FMinDate and FMaxDate, which hold the old limits when this is called from
                // SetMinDate or SetMaxDate. Example: new min 45010 with FDateTime 45005.5 gives DT
                // 45005, which is less than 45010, so SetDate(45010) runs.
                if (DT < cMinVal)
                { 
                    SetDate(MinVal);
                } /*endif*/
                if (ET < cMinVal)
                { 
                    SetEndDate(MinVal);
                } /*endif*/
                // Bit 1 marks GDTR[0] as valid and bit 2 marks GDTR[1]; with both bounds set GD is
                // 3, and with neither it is 0, which sends no limits.
                GD = GD | 1;
                Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime((Elrevia.Delphi.TDateTime)cMinVal, ref GDTR[0]);
            } /*endif*/
            if (cMaxVal != 0)
            {
                if (DT > cMaxVal)
                { 
                    SetDate(MaxVal);
                } /*endif*/
                if (ET > cMaxVal)
                { 
                    SetEndDate(MaxVal);
                } /*endif*/
                GD = GD | 2;
                Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime((Elrevia.Delphi.TDateTime)cMaxVal, ref GDTR[1]);
            } /*endif*/
            if (HandleAllocated() && !MsgSetRange((int)GD, GDTR))
            { 
                throw ECommonCalendarError.CreateRes(ECommonCalendarError.ww.bdr, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange"));
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetSelectedRange([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Date, [Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime EndDate)
        {
            _SYSTEMTIME[] STRange = new _SYSTEMTIME[2];

            // Without multi-select, only the start date is applied and EndDate is ignored.
            if (!FMultiSelect)
            {
                SetDateTime(Date);
                return;
            }
            Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(Date, ref STRange[0]);
            Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(EndDate, ref STRange[1]);
            // Fields change only after the window accepts the range, or directly when no handle
            // exists.
            if (HandleAllocated() && Elrevia.Vcl.Units.CommCtrl.MonthCal_SetSelRange(Handle, STRange) == false)
            { 
                throw ECommonCalendarError.CreateRes(ECommonCalendarError.ww.bdr, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailsetCalSelRange"));
            }
            FDateTime = Date;
            FEndDate = EndDate;
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetShowToday(bool Value)
        {
            if (FShowToday != Value)
            {
                FShowToday = Value;
                // The style flag is inverted: hiding today's date sets MCS_NOTODAY. The same holds
                // for the circle below, while week numbers set their flag directly.
                Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.MCS_NOTODAY, !Value);
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetShowTodayCircle(bool Value)
        {
            if (FShowTodayCircle != Value)
            {
                FShowTodayCircle = Value;
                Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.MCS_NOTODAYCIRCLE, !Value);
            }
        }

        /// <remarks><para>Method</para></remarks>
        internal void SetWeekNumbers(bool Value)
        {
            if (FWeekNumbers != Value)
            {
                FWeekNumbers = Value;
                Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.MCS_WEEKNUMBERS, Value);
            }
        }

        /// <remarks><para>Method</para></remarks>
        protected internal virtual void CheckEmptyDate()
        {
        }

        /// <remarks><para>Method</para></remarks>
        protected internal virtual void CheckValidDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
        {
            string s;
            // The maximum is checked before the minimum, and a zero bound is skipped. The
            // exception class comes from CalExceptionClass and its message names the violated
            // limit as a short date.
            if (FMaxDate != (Elrevia.Delphi.TDateTime)0d && Value > FMaxDate)
            {
                Elrevia.Delphi.ClassReference ExceptClass;
                ExceptClass = CalExceptionClass;
                string FormatStr = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMax");
                s = "";
                Elrevia.Delphi.TDateTime LimitDate = FMaxDate;
                Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref s, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, LimitDate);
                Elrevia.Delphi.ClassReference Host = ExceptClass; string Format = FormatStr; object[] Args = new object[1] { s }; 
                {; throw ExceptionHelper.CreateFmt(Host, Format, Args);} /* throw */
            }
            if (FMinDate != (Elrevia.Delphi.TDateTime)0d && Value < FMinDate)
            {
                Elrevia.Delphi.ClassReference ExceptClass;
                ExceptClass = CalExceptionClass;
                string FormatStr = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMin");
                s = "";
                Elrevia.Delphi.TDateTime LimitDate = FMinDate;
                Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref s, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, LimitDate);
                Elrevia.Delphi.ClassReference Host = ExceptClass; string Format = FormatStr; object[] Args = new object[1] { s }; 
                {; throw ExceptionHelper.CreateFmt(Host, Format, Args);} /* throw */
            }
        }

        /// <remarks><para>Method</para></remarks>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected internal override void CreateWnd()
        {
            // The base call creates the handle first, so each setter below sees HandleAllocated
            // and sends its message. The range is set before the selection so the stored dates are
            // checked and moved into bounds before they are sent.
            base.CreateWnd();
            FCalColors.SetAllColors();
            SetRange(FMinDate, FMaxDate);
            SetMaxSelectRange(FMaxSelectRange);
            SetMonthDelta(FMonthDelta);
            SetFirstDayOfWeek(FFirstDayOfWeek);
            if (FMultiSelect)
            { 
                SetSelectedRange(FDateTime, FEndDate);
            } else
            { 
                SetDateTime(FDateTime);
            }
        }

        /// <remarks><para>Method</para></remarks>
        protected internal virtual uint GetCalStyles()
        {
            uint Result;
            // Each flag table is indexed with 0 or 1 by its boolean option, and the four picks are
            // ORed together with 1.
            Result = hp.ShowTodayFlags[FShowToday ? 1 : 0] | hp.ShowTodayCircleFlags[FShowTodayCircle ? 1 : 0] | hp.WeekNumFlags[FWeekNumbers ? 1 : 0] | hp.MultiSelFlags[FMultiSelect ? 1 : 0] | 1;
            return Result;
        }

        [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        protected internal Elrevia.Delphi.ClassReference CalExceptionClass
        {
            [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
            get  
            {
                // This class is used for the min/max limit errors; failed window messages always
                // throw ECommonCalendarError.ww.bdr instead.
                Elrevia.Delphi.ClassReference Result = FCalExceptionClass;
                return Result;
            }
            [param: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
            set { FCalExceptionClass = value; }
        }

        protected internal Elrevia.Vcl.TMonthCalColors CalColors
        {
            get 
            {
                Elrevia.Vcl.TMonthCalColors Result =  FCalColors;
                return Result;
            }
            set { SetCalColors(value); }
        }

        [THandle]
        protected internal System.IntPtr CalendarHandle
        {
            [return: THandle]
            get 
            {
                // Read through GetCalendarHandle on every access; SetMaxSelectRange sends its
                // message to this handle.
                System.IntPtr Result = GetCalendarHandle();
                return Result;
            }
        }

        [Elrevia.Delphi.TDate]
        protected internal Elrevia.Delphi.TDateTime Date
        {
            [return: Elrevia.Delphi.TDate]
            get 
            {
                Elrevia.Delphi.TDateTime Result = GetDate();
                return Result;
            }
            [param: Elrevia.Delphi.TDate]
            set { SetDate(value); }
        }

        protected internal Elrevia.Delphi.TDateTime DateTime
        {
            get 
            {
                Elrevia.Delphi.TDateTime Result = FDateTime;
                return Result;
            }
            // Goes straight to SetDateTime with no limit check.
            set { SetDateTime(value); }
        }

        [Elrevia.Delphi.TDate]
        protected internal Elrevia.Delphi.TDateTime EndDate
        {
            [return: Elrevia.Delphi.TDate]
            get 
            {
                Elrevia.Delphi.TDateTime Result = FEndDate;
                return Result;
            }
            [param: Elrevia.Delphi.TDate]
            set { SetEndDate(value); }
        }

        protected internal bool stored_EndDate()
        {
            // The stored_ methods tell streaming whether the matching property is written.
            bool Result = DoStoreEndDate();
            return Result;
        }

        protected internal Elrevia.Vcl.TCalDayOfWeek FirstDayOfWeek
        {
            get 
            {
                Elrevia.Vcl.TCalDayOfWeek Result = FFirstDayOfWeek;
                return Result;
            }
            set { SetFirstDayOfWeek(value); }
        }

        [Elrevia.Delphi.TDate]
        protected internal Elrevia.Delphi.TDateTime MaxDate
        {
            [return: Elrevia.Delphi.TDate]
            get 
            {
                Elrevia.Delphi.TDateTime Result = FMaxDate;
                return Result;
            }
            [param: Elrevia.Delphi.TDate]
            set { SetMaxDate(value); }
        }

        protected internal bool stored_MaxDate()
        {
            bool Result = DoStoreMaxDate();
            return Result;
        }

        protected internal int MaxSelectRange
        {
            get 
            {
                int Result = FMaxSelectRange;
                return Result;
            }
            set { SetMaxSelectRange(value); }
        }

        [Elrevia.Delphi.TDate]
        protected internal Elrevia.Delphi.TDateTime MinDate
        {
            [return: Elrevia.Delphi.TDate]
            get 
            {
                Elrevia.Delphi.TDateTime Result = FMinDate;
                return Result;
            }
            [param: Elrevia.Delphi.TDate]
            set { SetMinDate(value); }
        }

        protected internal bool stored_MinDate()
        {
            bool Result = DoStoreMinDate();
            return Result;
        }

        protected internal int MonthDelta
        {
            get 
            {
                int Result = FMonthDelta;
                return Result;
            }
            set { SetMonthDelta(value); }
        }

        protected internal bool MultiSelect
        {
            get 
            {
                bool Result = FMultiSelect;
                return Result;
            }
            set { SetMultiSelect(value); }
        }

        protected internal bool ShowToday
        {
            get 
            {
                bool Result = FShowToday;
                return Result;
            }
            set { SetShowToday(value); }
        }

        protected internal bool ShowTodayCircle
        {
            get 
            {
                bool Result = FShowTodayCircle;
                return Result;
            }
            set { SetShowTodayCircle(value); }
        }

        protected internal bool WeekNumbers
        {
            get 
            {
                bool Result = FWeekNumbers;
                return Result;
            }
            set { SetWeekNumbers(value); }
        }

        [Browsable(false)]
        protected internal event Elrevia.Vcl.TOnGetMonthInfoEvent OnGetMonthInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetMonthInfo(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { set_OnGetMonthInfo(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TOnGetMonthInfoEvent get_OnGetMonthInfo()
        { 
            TOnGetMonthInfoEvent result = FOnGetMonthInfo;
            return result;
        } /* get_OnGetMonthInfo */

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnGetMonthInfo(TOnGetMonthInfoEvent Value)
        { 
            FOnGetMonthInfo = Value;
        } /* set_OnGetMonthInfo */

        /// <remarks><para>Method</para></remarks>
        public void BoldDays(uint[] Days, ref uint MonthBoldInfo)
        {
            uint i;
            if (Days != null)
            { 
                // The array is cloned, so the caller's array is never changed.
                Days = (uint[])Days.Clone();
            } /* endif */
            // Starts from an empty mask, so the result holds only the days listed in Days.
            MonthBoldInfo = 0;
            {
                {
                    i = 0;
                    // Count is the last index as an unsigned number; an empty or null array would
                    // wrap, so the check below skips the loop for those.
                    uint Count = (uint)((Days != null ? Days.Length : 0)-1);
                    if (Days != null && Days.Length > 0 && Count >= i)
                    {
                        Count++;
                        do
                        {
                            // Days outside 1..31 are ignored. Day d sets bit d-1, so {1, 3, 31}
                            // gives 1 | 4 | 1073741824 = 1073741829.
                            if (Days[(int)i] > 0 && Days[(int)i] < 32)
                            { 
                                MonthBoldInfo = (uint)(MonthBoldInfo | 1 << (int)Days[(int)i]-1);
                            } /*endif*/
                            i++;
                        }
                        while (i != Count);
                    } /*endif*/
                }
            }
        }

    }

    
}
