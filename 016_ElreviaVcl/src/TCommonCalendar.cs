/*
 * Keeps a month-calendar control's dates and display settings and keeps them in step with its
 * native window. Most setters check the value, send it to the window when a handle exists, and
 * then store it in a field. CreateWnd sends the stored colors, range, selection limit, month
 * delta, first day and date to each new window, so values set before a handle exists still take
 * effect. In multi-select mode, date writes go through SetSelectedRange, which updates FDateTime
 * and FEndDate together. The stored_ helpers decide whether the end, min and max dates are saved.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public abstract partial class TCommonCalendar : TWinControl
	{
		/// <summary>
		/// EndDate only matters in multi-select mode, so it is saved only then.
		/// </summary>
		internal bool DoStoreEndDate()
		{
			bool Result = FMultiSelect;
			return Result;
		}
		
		/// <summary>
		/// A zero bound means no limit: SetRange and CheckValidDate skip it, so it is saved only
		/// when it is set.
		/// </summary>
		internal bool DoStoreMaxDate()
		{
			bool Result = FMaxDate != 0.0;
			return Result;
		}
		
		internal bool DoStoreMinDate()
		{
			bool Result = FMinDate != 0.0;
			return Result;
		}
		
		[return: Elrevia.Delphi.TDate]
		internal Elrevia.Delphi.TDateTime GetDate()
		{
			Elrevia.Delphi.TDateTime Result = Elrevia.Delphi.TDateTime.op_Implicit(FDateTime);
			return Result;
		}
		
		/// <summary>
		/// Copies Value's colors into the existing FCalColors and keeps that object, which Dispose
		/// frees. The copy is skipped when Value equals the current object.
		/// </summary>
		internal void SetCalColors(TMonthCalColors Value)
		{
			if (!object.Equals((object) FCalColors, (object) Value))
			{
				FCalColors.Assign(Value);
			}
		}
		
		/// <summary>
		/// Keeps the time of day from the current FDateTime and puts it on the new date. For
		/// example, a current value at 10:30 and a Value on a new day give the new day at 10:30.
		/// </summary>
		internal void SetDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			Elrevia.Delphi.TDateTime DTime = Elrevia.Delphi.TDateTime.op_Implicit(Value);
			Elrevia.Delphi.TDateTime Tim = FDateTime;
			DTime = DTime.ReplaceTime(Tim);
			// Zero is the empty date. CheckEmptyDate does nothing here, so a subclass can reject
			// the empty date by throwing.
			if (DTime == 0.0)
			{
				CheckEmptyDate();
			}
			// If the check or the write throws, the old FDateTime is written back to resync the
			// window, and the exception is then rethrown.
			try
			{
				// Only the whole day is checked, so the carried-over time cannot push the date
				// past MaxDate.
				CheckValidDate((Elrevia.Delphi.TDateTime) Elrevia.Delphi.TDateTime.op_Trunc(DTime));
				SetDateTime(DTime);
			}
			catch
			{
				SetDateTime(FDateTime);
				throw;
			}
		}
		
		internal void SetDateTime(Elrevia.Delphi.TDateTime Value)
		{
			_SYSTEMTIME SysTime = default(_SYSTEMTIME);
			Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(Value, ref SysTime);
			// In multi-select mode the new value becomes the start of the selection and the
			// current FEndDate stays the end.
			if (FMultiSelect)
			{
				SetSelectedRange(Elrevia.Delphi.TDateTime.op_Implicit(Value), FEndDate);
			}
			else
			{
				// The window is updated first, so FDateTime changes only if the message succeeds
				// or no handle exists yet. A failed write leaves the stored value as it was.
				if (HandleAllocated() && !MsgSetDateTime(SysTime))
				{
					throw new ECommonCalendarError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailSetCalDateTime"));
				}
				FDateTime = Value;
			}
		}
		
		/// <summary>
		/// Only whole days are compared, so a Value on the same day as FEndDate does nothing.
		/// Otherwise the selection becomes the current Date through the truncated end day. Outside
		/// multi-select mode, SetSelectedRange only rewrites the start date and FEndDate stays
		/// unchanged.
		/// </summary>
		internal void SetEndDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			Elrevia.Delphi.TDateTime Tim = (Elrevia.Delphi.TDateTime) Elrevia.Delphi.TDateTime.op_Trunc(Value);
			if ((Elrevia.Delphi.TDateTime) Elrevia.Delphi.TDateTime.op_Trunc(FEndDate) != Tim)
			{
				Value = Tim + 0.0;
				if (Value == 0.0)
				{
					CheckEmptyDate();
				}
				SetSelectedRange(Date, Tim);
			}
		}
		
		/// <summary>
		/// The window is updated only while a handle exists. FFirstDayOfWeek is always stored, so
		/// CreateWnd can apply it later.
		/// </summary>
		internal void SetFirstDayOfWeek(TCalDayOfWeek Value)
		{
			if (HandleAllocated())
			{
				int Day;
				// The locale default is read from the system as a digit character and turned into
				// a number by subtracting '0'. For example, a buffer holding "6" gives 6.
				if (Value == TCalDayOfWeek.dowLocaleDefault)
				{
					System.Text.StringBuilder Buffer = new System.Text.StringBuilder(2);
					Elrevia.Vcl.Units.Windows.GetLocaleInfo(0x400, 0x100C, Buffer, Buffer.Capacity);
					Day = (int) Buffer[0] - (int) '0';
				}
				else
				{
					// Other values pass their enum ordinal straight to the control.
					Day = (int) Value;
				}
				if (CalendarHandle != 0)
				{
					Elrevia.Vcl.Units.CommCtrl.MonthCal_SetFirstDayOfWeek(CalendarHandle, Day);
				}
			}
			FFirstDayOfWeek = Value;
		}
		
		internal void SetMaxDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			string S = default(string);
			// A maximum below a non-zero MinDate is refused. The message shows the minimum as a
			// short date, and the exception is built from CalExceptionClass.
			if (FMinDate != 0.0 && Value < FMinDate)
			{
				Elrevia.Delphi.TDateTime V1 = Elrevia.Delphi.TDateTime.op_Implicit(FMinDate);
				Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref S, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, V1);
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMin"), new object[] {(object) S});
			}
			// SetRange runs before FMaxDate is updated and gets the new bound as its argument, so
			// it can clamp the current dates to it. If SetRange throws, FMaxDate keeps its old
			// value.
			if (FMaxDate != Value)
			{
				SetRange(FMinDate, Value);
				FMaxDate = Value;
			}
		}
		
		internal void SetMaxSelectRange(int Value)
		{
			// The limit is sent only in multi-select mode with a handle. A zero reply from the
			// control throws before FMaxSelectRange changes. In every other case the value is just
			// stored for CreateWnd.
			if (FMultiSelect && HandleAllocated() && Elrevia.Vcl.Units.CommCtrl.MonthCal_SetMaxSelCount(CalendarHandle, (uint) Value) == (Elrevia.Delphi.LongBool) 0)
			{
				throw new ECommonCalendarError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange"));
			}
			FMaxSelectRange = Value;
		}
		
		internal void SetMinDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			string S = default(string);
			// Mirrors SetMaxDate: a minimum above a non-zero MaxDate is refused, and the message
			// shows the maximum.
			if (FMaxDate != 0.0 && Value > FMaxDate)
			{
				Elrevia.Delphi.TDateTime V1 = Elrevia.Delphi.TDateTime.op_Implicit(FMaxDate);
				Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref S, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, V1);
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMax"), new object[] {(object) S});
			}
			if (FMinDate != Value)
			{
				SetRange(Value, FMaxDate);
				FMinDate = Value;
			}
		}
		
		internal void SetMonthDelta(int Value)
		{
			// The step is sent only when there is both a window and a calendar handle, but the
			// field is always stored.
			if (HandleAllocated() && CalendarHandle != 0)
			{
				Elrevia.Vcl.Units.CommCtrl.MonthCal_SetMonthDelta(CalendarHandle, Value);
			}
			FMonthDelta = Value;
		}
		
		internal void SetMultiSelect(bool Value)
		{
			// Turning multi-select on starts the selection as a single day at the current date,
			// and turning it off clears the end date. The window is then recreated, and CreateWnd
			// sends the state again in the new mode. GetCalStyles includes a multi-select flag.
			if (FMultiSelect != Value)
			{
				FMultiSelect = Value;
				if (Value)
				{
					FEndDate = Elrevia.Delphi.TDateTime.op_Implicit(FDateTime);
				}
				else
				{
					FEndDate = 0.0;
				}
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Works on whole days. A zero bound means none, so it is neither sent nor used for
		/// clamping. For each set bound, a start or end date outside it is first moved onto the
		/// bound. The bound then goes into its array slot and its flag is set: 1 for the minimum in
		/// slot 0, 2 for the maximum in slot 1. For example, with a minimum of day 100 and a
		/// current day of 90, SetDate moves the date to day 100 and keeps its time.
		/// </summary>
		internal void SetRange([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime MinVal, [Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime MaxVal)
		{
			_SYSTEMTIME[] SysTime = new _SYSTEMTIME[2];
			int Flags = 0;
			long Minimum = Elrevia.Delphi.TDateTime.op_Trunc(MinVal);
			long Maximum = Elrevia.Delphi.TDateTime.op_Trunc(MaxVal);
			long CurrentStart = Elrevia.Delphi.TDateTime.op_Trunc(FDateTime);
			long CurrentEnd = Elrevia.Delphi.TDateTime.op_Trunc(FEndDate);
			if (Minimum != 0L)
			{
				if (CurrentStart < Minimum)
				{
					SetDate(MinVal);
				}
				if (CurrentEnd < Minimum)
				{
					SetEndDate(MinVal);
				}
				Flags |= 1;
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime((Elrevia.Delphi.TDateTime) Minimum, ref SysTime[0]);
			}
			if (Maximum != 0L)
			{
				if (CurrentStart > Maximum)
				{
					SetDate(MaxVal);
				}
				if (CurrentEnd > Maximum)
				{
					SetEndDate(MaxVal);
				}
				Flags |= 2;
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime((Elrevia.Delphi.TDateTime) Maximum, ref SysTime[1]);
			}
			// With no handle the array is built but not sent; CreateWnd calls SetRange again once
			// the window exists.
			if (HandleAllocated() && !MsgSetRange(Flags, SysTime))
			{
				throw new ECommonCalendarError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange"));
			}
		}
		
		internal void SetSelectedRange([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Date, [Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime EndDate)
		{
			_SYSTEMTIME[] Range = new _SYSTEMTIME[2];
			// Outside multi-select mode only the start date is applied and EndDate is ignored.
			if (!FMultiSelect)
			{
				SetDateTime(Elrevia.Delphi.TDateTime.op_Implicit(Date));
			}
			else
			{
				// Both ends go to the window in one message. The fields are updated only after the
				// message succeeds or when there is no handle.
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(Elrevia.Delphi.TDateTime.op_Implicit(Date), ref Range[0]);
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(Elrevia.Delphi.TDateTime.op_Implicit(EndDate), ref Range[1]);
				if (HandleAllocated() && Elrevia.Vcl.Units.CommCtrl.MonthCal_SetSelRange(Handle, Range) == (Elrevia.Delphi.LongBool) 0)
				{
					throw new ECommonCalendarError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sFailsetCalSelRange"));
				}
				FDateTime = Elrevia.Delphi.TDateTime.op_Implicit(Date);
				FEndDate = EndDate;
			}
		}
		
		/// <summary>
		/// ShowToday, ShowTodayCircle and WeekNumbers each change one style flag through
		/// SetComCtlStyle, and only when the value changes. The two Today setters pass the inverse
		/// of the value; WeekNumbers passes it as is.
		/// </summary>
		internal void SetShowToday(bool Value)
		{
			if (FShowToday != Value)
			{
				FShowToday = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 16, !Value);
			}
		}
		
		internal void SetShowTodayCircle(bool Value)
		{
			if (FShowTodayCircle != Value)
			{
				FShowTodayCircle = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 8, !Value);
			}
		}
		
		internal void SetWeekNumbers(bool Value)
		{
			if (FWeekNumbers != Value)
			{
				FWeekNumbers = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 4, Value);
			}
		}
		
		/// <summary>
		/// Called when a date works out to zero. It is empty here, so the empty date is accepted
		/// unless a subclass overrides this.
		/// </summary>
		protected internal virtual void CheckEmptyDate()
		{
		}
		
		/// <summary>
		/// Checks the maximum first and then the minimum, and skips a bound that is zero. It throws
		/// a CalExceptionClass error that shows the broken bound as a short date.
		/// </summary>
		protected internal virtual void CheckValidDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			string S = default(string);
			if (FMaxDate != 0.0 && Value > FMaxDate)
			{
				Elrevia.Delphi.TDateTime V1 = Elrevia.Delphi.TDateTime.op_Implicit(FMaxDate);
				Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref S, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, V1);
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMax"), new object[] {(object) S});
			}
			if (FMinDate != 0.0 && Value < FMinDate)
			{
				Elrevia.Delphi.TDateTime V2 = Elrevia.Delphi.TDateTime.op_Implicit(FMinDate);
				Elrevia.Vcl.Units.SysUtils.DateTimeToString(ref S, Elrevia.Vcl.Units.SysUtils.ShortDateFormat, V2);
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sDateTimeMin"), new object[] {(object) S});
			}
		}
		
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			FCalColors.SetAllColors();
			// The range is applied before the date, so a stored date outside it is clamped before
			// being sent.
			SetRange(FMinDate, FMaxDate);
			SetMaxSelectRange(FMaxSelectRange);
			SetMonthDelta(FMonthDelta);
			SetFirstDayOfWeek(FFirstDayOfWeek);
			if (FMultiSelect)
			{
				SetSelectedRange(Elrevia.Delphi.TDateTime.op_Implicit(FDateTime), FEndDate);
			}
			else
			{
				SetDateTime(FDateTime);
			}
		}
		
		protected internal virtual uint GetCalStyles()
		{
			// Starts from the value 1 and adds one entry from each flag table, at index 0 or 1
			// according to the matching boolean.
			uint Result = 1 | hs.ShowTodayFlags[FShowToday ? 1 : 0] | hs.ShowTodayCircleFlags[FShowTodayCircle ? 1 : 0] | hs.WeekNumFlags[FWeekNumbers ? 1 : 0] | hs.MultiSelFlags[FMultiSelect ? 1 : 0];
			return Result;
		}
		
		protected internal TMonthCalColors CalColors
		{
			get
			{
				return FCalColors;
			}
			set
			{
				SetCalColors(value);
			}
		}
		
		/// <summary>
		/// Fetched from GetCalendarHandle on every read. Callers check for zero before sending
		/// anything to it.
		/// </summary>
		[HWND]
		protected internal uint CalendarHandle
		{
			[return: HWND]
			get
			{
				uint Result = GetCalendarHandle();
				return Result;
			}
		}
		
		/// <summary>
		/// The exception class used by SetMinDate, SetMaxDate and CheckValidDate when a bound is
		/// broken.
		/// </summary>
		[Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		protected internal Elrevia.Delphi.ClassReference CalExceptionClass
		{
			[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
			get
			{
				Elrevia.Delphi.ClassReference Result = FCalExceptionClass;
				return Result;
			}
			[param: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
			set
			{
				FCalExceptionClass = value;
			}
		}
		
		/// <summary>
		/// Writes go through SetDate, so they keep the current time of day and are checked against
		/// the bounds.
		/// </summary>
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
			set
			{
				SetDate(value);
			}
		}
		
		/// <summary>
		/// Writes skip SetDate's bound checks and time handling and go straight to SetDateTime.
		/// </summary>
		protected internal Elrevia.Delphi.TDateTime DateTime
		{
			get
			{
				return FDateTime;
			}
			set
			{
				SetDateTime(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Delphi.TDate]
		protected internal Elrevia.Delphi.TDateTime get_EndDate()
		{
			Elrevia.Delphi.TDateTime Result = FEndDate;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal void set_EndDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			SetEndDate(Value);
		}
		
		protected internal bool stored_EndDate()
		{
			bool Result = DoStoreEndDate();
			return Result;
		}
		
		protected internal TCalDayOfWeek FirstDayOfWeek
		{
			get
			{
				return FFirstDayOfWeek;
			}
			set
			{
				SetFirstDayOfWeek(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Delphi.TDate]
		protected internal Elrevia.Delphi.TDateTime get_MaxDate()
		{
			Elrevia.Delphi.TDateTime Result = FMaxDate;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal void set_MaxDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			SetMaxDate(Value);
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
				return FMaxSelectRange;
			}
			set
			{
				SetMaxSelectRange(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Delphi.TDate]
		protected internal Elrevia.Delphi.TDateTime get_MinDate()
		{
			Elrevia.Delphi.TDateTime Result = FMinDate;
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected internal void set_MinDate([Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime Value)
		{
			SetMinDate(Value);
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
				return FMonthDelta;
			}
			set
			{
				SetMonthDelta(value);
			}
		}
		
		/// <summary>
		/// A change recreates the window.
		/// </summary>
		protected internal bool MultiSelect
		{
			get
			{
				return FMultiSelect;
			}
			set
			{
				SetMultiSelect(value);
			}
		}
		
		protected internal bool ShowToday
		{
			get
			{
				return FShowToday;
			}
			set
			{
				SetShowToday(value);
			}
		}
		
		protected internal bool ShowTodayCircle
		{
			get
			{
				return FShowTodayCircle;
			}
			set
			{
				SetShowTodayCircle(value);
			}
		}
		
		protected internal bool WeekNumbers
		{
			get
			{
				return FWeekNumbers;
			}
			set
			{
				SetWeekNumbers(value);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TOnGetMonthInfoEvent get_OnGetMonthInfo()
		{
			TOnGetMonthInfoEvent Result = FOnGetMonthInfo;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetMonthInfo(TOnGetMonthInfoEvent Value)
		{
			FOnGetMonthInfo = Value;
		}
		
		/// <summary>
		/// Holds only one handler. add replaces any existing handler instead of combining them, and
		/// remove clears it only when the same delegate is passed.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		protected internal event TOnGetMonthInfoEvent OnGetMonthInfo {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_OnGetMonthInfo(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if ((object) get_OnGetMonthInfo() == (object) value)
				{
					set_OnGetMonthInfo(null);
				}
			}
		}
		
		/// <summary>
		/// Checks common-control support first, then sets defaults: today and its circle shown, the
		/// date set to now, the locale's first day, a selection limit of 31, a one-month step, and
		/// zero (unbounded) min and max dates.
		/// </summary>
		public TCommonCalendar(System.ComponentModel.Component AOwner): base(AOwner)
		{
			Elrevia.Vcl.Units.ComCtrls.CheckCommonControl(256);
			FShowToday = true;
			FShowTodayCircle = true;
			ControlStyle = TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReflector;
			FCalColors = new TMonthCalColors(this);
			FDateTime = Elrevia.Delphi.TDateTime.Now();
			FFirstDayOfWeek = TCalDayOfWeek.dowLocaleDefault;
			FMaxSelectRange = 31;
			FMonthDelta = 1;
			FMaxDate = 0.0;
			FMinDate = 0.0;
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The owned color object is freed after the
		/// base dispose.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				FCalColors.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Builds a 32-bit mask in which day N sets bit N-1. Days outside 1..31 are skipped, and
		/// duplicate days set the same bit. For example, {1, 3, 31} sets bits 0, 2 and 30, which is
		/// 0x40000005. Days is cloned first, so the caller's array is not touched.
		/// </summary>
		public void BoldDays(uint[] Days, ref uint MonthBoldInfo)
		{
			Days = (uint[]) Days.Clone();
			MonthBoldInfo = 0;
			for (int I = 0; I < Days.Length; I++)
			{
				if (Days[I] > 0 && Days[I] < 32)
				{
					MonthBoldInfo = MonthBoldInfo | (1u << ((int) Days[I] - 1));
				}
			}
		}
		
		static TCommonCalendar()
		{
			// Runs the ComCtrls unit's static initialization before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class xm : TWinControl.lm
		{
			/// <summary>
			/// Records TCommonCalendar as the instance type and TWinControl.lm's Instance as the
			/// parent.
			/// </summary>
			public xm()
			{
				FInstanceTypeHandle = typeof(TCommonCalendar).TypeHandle;
				FClassParent = TWinControl.lm.Instance;
			}
			
			static xm()
			{
				// Creates the shared Instance, then runs TCommonCalendar's static constructor.
				Instance = new TCommonCalendar.xm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCommonCalendar).TypeHandle);
			}
			
			/// <summary>
			/// Creates a TCommonCalendar for the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result = new TCommonCalendar(AOwner);
				return Result;
			}
		}
	}
}
