using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Windows;
using Delphi = Elrevia.Delphi;


namespace Elrevia.Vcl.ComCtrls
{

	public partial class TMonthCalColors  : MarshalByRefObject, Classes.IPersistentHelper
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class oz  : ClassReference
		{
			public oz() => FInstanceTypeHandle = typeof(TMonthCalColors).TypeHandle;


			static oz()
			{
				ctt = new TMonthCalColors.oz();
				RuntimeHelpers.RunClassConstructor(typeof(TMonthCalColors).TypeHandle);
			}


			public virtual object __n44d8890f883820620ec58307(TCommonCalendar AOwner)
			{
				object Result;
				Result = new TMonthCalColors(AOwner);
				return Result;
			}
		}


		/// <summary>
		/// The index picks both the field and the entry in Unit.ddr sent to the window, so indexes
		/// 0 to 5 must stay matched to that table. Without a window the value is only stored, and
		/// ApplyColors pushes it later.
		/// </summary>
		internal void SetColor(int AIndex, TColor AValue)
		{
			switch (AIndex) {
				case 0:
					brh = AValue;
					break;
				case 1:
					b = AValue;
					break;
				case 2:
					c = AValue;
					break;
				case 3:
					d = AValue;
					break;
				case 4:
					e = AValue;
					break;
				case 5:
					f = AValue;
					break;
			}


			if (brg.HandleAllocated()) brg.MsgSetCalColors(Unit.ddr[AIndex], (TColor)Graphics.Unit.ColorToRGB(AValue));
		}


		internal void ApplyColors()
		{
			SetColor(0, brh);
			SetColor(1, b);
			SetColor(2, c);
			SetColor(3, d);
			SetColor(4, e);
			SetColor(5, f);
		}


		public TMonthCalColors(TCommonCalendar AOwner) : base()
		{
			TPersistentHelper.Create(this);
			brg = AOwner;
			brh = unchecked((TColor)(-16777211));
			b = unchecked((TColor)(-16777208));
			c = unchecked((TColor)(-16777214));
			d = unchecked((TColor)(16777215));
			e = unchecked((TColor)(16777215));
			f = unchecked((TColor)(-16777197));
		}


		/// <summary>
		/// Copies the fields directly without sending them to the window. Any source that is null
		/// or of another type raises the assign error, naming both classes.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			String Str = Source != null?TObjectHelper.ClassName(Delphi.Units.System.ClassOfObject(Source)):"nil";
			if (Source == null || !(Source is TMonthCalColors))
				throw ExceptionHelper.CreateFmt(Delphi.EConvertError.MetaEConvertError.Instance,
				Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SAssignError"),
				new object[]{Str, ClassName(Delphi.Units.System.ClassOfObject(this) as oz)});
			brh = (Source as TMonthCalColors).BackColor;
			b = (Source as TMonthCalColors).TextColor;
			c = (Source as TMonthCalColors).TitleBackColor;
			d = (Source as TMonthCalColors).TitleTextColor;
			e = (Source as TMonthCalColors).MonthBackColor;
			f = (Source as TMonthCalColors).TrailingTextColor;
		}


		[Browsable(true)] [DefaultValue(-16777211)] public TColor BackColor { get { return brh; } set { SetColor(0, value); } }
		[Browsable(true)] [DefaultValue(-16777208)] public TColor TextColor { get { return b; } set { SetColor(1, value); } }
		[Browsable(true)] [DefaultValue(-16777214)] public TColor TitleBackColor { get { return c; } set { SetColor(2, value); } }
		[Browsable(true)] [DefaultValue(16777215)] public TColor TitleTextColor { get { return d; } set { SetColor(3, value); } }
		[Browsable(true)] [DefaultValue(16777215)] public TColor MonthBackColor { get { return e; } set { SetColor(4, value); } }
		[Browsable(true)] [DefaultValue(-16777197)] public TColor TrailingTextColor { get { return f; } set { SetColor(5, value); } }
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}


		void Classes.IPersistentHelper.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}


		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}


		void Classes.IPersistentHelper.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}


		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}


		MarshalByRefObject Classes.IPersistentHelper.GetOwner()
		{
			return GetOwner();
		}


		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}


		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}


		public void Free()
		{
			TObjectHelper.Free(this);
		}


		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			ClassReference Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}


		public static string ClassName(oz Self) => TObjectHelper.ClassName(Self);


		public static bool ClassNameIs(oz Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);


		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(oz Self) => TObjectHelper.ClassParent(Self);


		public static Type ClassInfo(oz Self) => TObjectHelper.ClassInfo(Self);


		public static bool InheritsFrom(oz Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);


		public static MemberInfo MethodAddress(oz Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);


		public static string MethodName(oz Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);


		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}


		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}


		static TMonthCalColors()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}


	public abstract partial class TCommonCalendar  : Controls.TWinControl
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class pa  : TWinControl.ga
		{
			public pa()
			{
				FInstanceTypeHandle = typeof(TCommonCalendar).TypeHandle;
				FClassParent = TWinControl.ga.cla;
			}


			static pa()
			{
				ctu = new TCommonCalendar.pa();
				RuntimeHelpers.RunClassConstructor(typeof(TCommonCalendar).TypeHandle);
			}


			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object Result;
				Result = Activator.CreateInstance(typeof(TCommonCalendar), new object[] { AOwner });
				return Result;
			}
		}


		internal bool IsEndDateStored() => brr;


		/// <summary>
		/// A zero maximum is the unbounded default and is not streamed.
		/// </summary>
		internal bool IsMaxDateStored() => (brn != 0.0);


		internal bool IsMinDateStored() => (brp != 0.0);


		[return: Elrevia.Vcl.Controls.TDate]
		internal TDateTime GetDate() => brk;


		/// <summary>
		/// Copies the colors into the owned instance rather than replacing it, so the owner keeps
		/// its reference.
		/// </summary>
		internal void SetCalColors(TMonthCalColors u)
		{
			if (!object.Equals(bri, u)) bri.Assign(u);
		}


		/// <summary>
		/// Takes the calendar part of the value and keeps the time of day already held, so setting
		/// a date never moves the time. A zero result first goes through CheckEmptyDate, which a
		/// derived control can override to reject it.
		/// </summary>
		internal void SetDate([Elrevia.Vcl.Controls.TDate] TDateTime u)
		{
			TDateTime v = u;
			Elrevia.Vcl.Units.SysUtils.ReplaceTime(ref v, brk);
			if (v == 0.0) CheckEmptyDate();
			try {
				CheckValidDate((TDateTime)TDateTime.op_Trunc(v));
				SetDateTime(v);
			} catch (System.Exception Excep_) {
				Delphi.Units.System.CurrentException = (Excep_ is RuntimeWrappedException) ?((RuntimeWrappedException)Excep_).WrappedException:Excep_;
				SetDateTime(brk);
				throw;
			}
		}


		/// <summary>
		/// In multi-select mode the value becomes the start of a range that keeps the current end
		/// date; otherwise it goes to the window directly. The field is only updated after the
		/// window accepts it.
		/// </summary>
		internal void SetDateTime(TDateTime u)
		{
			_SYSTEMTIME v = new _SYSTEMTIME();
			Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(u, ref v);
			if (brr) SetSelectedRange(u, brl);
			else {
				if (HandleAllocated() && !MsgSetDateTime(v))
					throw new ECommonCalendarError(Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailSetCalDateTime"));
				brk = u;
			}
		}


		/// <summary>
		/// Only the day counts: a new end date with the same day as the current one does nothing.
		/// The current start date is kept and the range is rebuilt.
		/// </summary>
		internal void SetEndDate([Elrevia.Vcl.Controls.TDate] TDateTime u)
		{
			TDateTime v = (TDateTime)TDateTime.op_Trunc(u);
			if ((TDateTime)TDateTime.op_Trunc(brl) != v) {
				u = v + 0.0;
				if (u == 0.0) CheckEmptyDate();
				SetSelectedRange(Date, v);
			}
		}


		/// <summary>
		/// With the locale default, the first-week-day digit from the user locale is read as a
		/// single character and converted, so '0' becomes 0. The chosen value is stored even
		/// without a window, and CreateWnd applies it later.
		/// </summary>
		internal void SetFirstDayOfWeek(TCalDayOfWeek u)
		{
			if (HandleAllocated()) {
				StringBuilder v;
				int w;
				if (u == TCalDayOfWeek.dowLocaleDefault) {
					v = new StringBuilder(2);
					Windows.Unit.GetLocaleInfo(1024u, 4108u, v, v.Capacity);
					w = v[0] - '0';
				} else w = (int)u;
				if (CalendarHandle != 0) CommCtrl.Unit.MonthCal_SetFirstDayOfWeek(CalendarHandle, w);
			}
			brm = u;
		}


		/// <summary>
		/// A zero minimum means no lower bound, so the check is skipped. The window range is
		/// updated before the field so a failing SetRange leaves the old maximum in place.
		/// </summary>
		internal void SetMaxDate([Elrevia.Vcl.Controls.TDate] TDateTime u)
		{
			if (brp != 0.0 && u < brp)
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMin"), new object[]{Elrevia.Vcl.Units.SysUtils.DateToStr(brp)});
			if (brn != u) {
				SetRange(brp, u);
				brn = u;
			}
		}


		/// <summary>
		/// The window limit is pushed only in multi-select mode with a live window, but the value
		/// is always stored so CreateWnd can apply it later.
		/// </summary>
		internal void SetMaxSelectRange(int u)
		{
			if (brr && HandleAllocated() && CommCtrl.Unit.MonthCal_SetMaxSelCount(CalendarHandle, unchecked((uint)(u))) == (LongBool)0)
				throw new ECommonCalendarError(Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange"));
			bro = u;
		}


		/// <summary>
		/// Mirrors SetMaxDate: a zero maximum means no upper bound, and the field changes only
		/// after SetRange succeeds.
		/// </summary>
		internal void SetMinDate([Elrevia.Vcl.Controls.TDate] TDateTime u)
		{
			if (brn != 0.0 && u > brn)
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMax"), new object[]{Elrevia.Vcl.Units.SysUtils.DateToStr(brn)});
			if (brp != u) {
				SetRange(u, brn);
				brp = u;
			}
		}


		internal void SetMonthDelta(int u)
		{
			if (HandleAllocated() && CalendarHandle != 0) CommCtrl.Unit.MonthCal_SetMonthDelta(CalendarHandle, u);
			brq = u;
		}


		/// <summary>
		/// Turning multi-select on starts with a one-day range at the current date, and turning it
		/// off clears the end date. The window is recreated because the style can only be set at
		/// creation.
		/// </summary>
		internal void SetMultiSelect(bool u)
		{
			if (brr != u) {
				brr = u;
				if (u) brl = brk;
				else brl = 0.0;
				RecreateWnd();
			}
		}


		/// <summary>
		/// Both bounds are compared by day. A zero bound is left out of the flags sent to the
		/// window (1 for minimum, 2 for maximum), so 0 means unbounded. The selected start and end
		/// are first clamped into the new range, so the selection never falls outside it.
		/// </summary>
		internal void SetRange([Elrevia.Vcl.Controls.TDate] TDateTime u, [Elrevia.Vcl.Controls.TDate] TDateTime v)
		{
			long w, x;
			_SYSTEMTIME[] aa = new _SYSTEMTIME[2];
			uint y = 0;
			w = TDateTime.op_Trunc(u);
			x = TDateTime.op_Trunc(v);
			long z = TDateTime.op_Trunc(brk);
			long ab = TDateTime.op_Trunc(brl);
			if (w != 0) {
				if (z < w) SetDate(u);
				if (ab < w) SetEndDate(u);
				y |= 1U;
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime((TDateTime)w, ref aa[0]);
			}


			if (x != 0) {
				if (z > x) SetDate(v);
				if (ab > x) SetEndDate(v);
				y |= 2U;
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime((TDateTime)x, ref aa[1]);
			}


			if (HandleAllocated() && !MsgSetRange((int)(y), aa))
				throw new ECommonCalendarError(Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange"));
		}


		/// <summary>
		/// Without multi-select only the start is used. With it, both ends go to the window first,
		/// and the fields change only after the window accepts them.
		/// </summary>
		internal void SetSelectedRange([Elrevia.Vcl.Controls.TDate] TDateTime u, [Elrevia.Vcl.Controls.TDate] TDateTime v)
		{
			_SYSTEMTIME[] w = new _SYSTEMTIME[2];
			if (!brr) SetDateTime(u);
			else {
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(u, ref w[0]);
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(v, ref w[1]);
				if (HandleAllocated() && CommCtrl.Unit.MonthCal_SetSelRange(Handle, w) == (LongBool)0)
					throw new ECommonCalendarError(Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailsetCalSelRange"));
				brk = u;
				brl = v;
			}
		}


		/// <summary>
		/// The stored flag is positive, but the style bit passed on is inverted, so showing today
		/// clears the bit.
		/// </summary>
		internal void SetShowToday(bool u)
		{
			if (brs != u) {
				brs = u;
				Unit.a(this, 16, !u);
			}
		}


		internal void SetShowTodayCircle(bool u)
		{
			if (brt != u) {
				brt = u;
				Unit.a(this, 8, !u);
			}
		}


		/// <summary>
		/// Unlike the two flags above, week numbers pass the flag through without inverting it.
		/// </summary>
		internal void SetWeekNumbers(bool u)
		{
			if (bru != u) {
				bru = u;
				Unit.a(this, 4, u);
			}
		}


		protected internal virtual void CheckEmptyDate()
		{
		}


		/// <summary>
		/// A zero bound is treated as unset and skips its check. Callers pass the date truncated to
		/// the day.
		/// </summary>
		protected internal virtual void CheckValidDate([Elrevia.Vcl.Controls.TDate] TDateTime Value)
		{
			if (brn != 0.0 && Value > brn)
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMax"), new object[]{Elrevia.Vcl.Units.SysUtils.DateToStr(brn)});
			if (brp != 0.0 && Value < brp)
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Delphi.Units.System.LoadResString(typeof(ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMin"), new object[]{Elrevia.Vcl.Units.SysUtils.DateToStr(brp)});
		}


		/// <summary>
		/// Runs after the native window exists, so every setting stored while there was no window
		/// is replayed here. The range goes before the selection so the selection is clamped to it.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			bri.ApplyColors();
			SetRange(brp, brn);
			MaxSelectRange = bro;
			SetMonthDelta(brq);
			SetFirstDayOfWeek(brm);
			if (brr) SetSelectedRange(brk, brl);
			else SetDateTime(brk);
		}


		/// <summary>
		/// Each boolean picks one of two style values from its table by index 0 or 1, and the
		/// results are ORed together with bit 1.
		/// </summary>
		protected internal virtual uint GetCalStyles()
		{
			int A = brs?1:0;
			int Self = brt?1:0;
			int Result_ = bru?1:0;
			int idx___2 = brr?1:0;
			return 1U | Unit.V[A] | Unit.W[Self] | Unit.X[Result_] | Unit.Y[idx___2];
		}


		protected internal TMonthCalColors CalColors { get => bri; set => SetCalColors(value); }
		protected internal uint CalendarHandle { [return: Elrevia.Vcl.Windows.HWND] get => GetCalendarHandle(); }
		[TAliasType(typeof(ECommonCalExceptClass))] protected internal ClassReference CalExceptionClass { [return: TAliasType(typeof(ECommonCalExceptClass))] get => brj; [param: TAliasType(typeof(ECommonCalExceptClass))] set => brj = value; }
		protected internal TDateTime Date { [return: Elrevia.Vcl.Controls.TDate] get => GetDate(); [param: Elrevia.Vcl.Controls.TDate] set => SetDate(value); }
		protected internal TDateTime DateTime { get => brk; set => SetDateTime(value); }
		[SpecialName] [return: Elrevia.Vcl.Controls.TDate] protected internal TDateTime get_EndDate() => brl;
		[SpecialName] protected internal void set_EndDate([Elrevia.Vcl.Controls.TDate] TDateTime Value) => SetEndDate(Value);
		protected internal bool stored_EndDate() => IsEndDateStored();
		protected internal TCalDayOfWeek FirstDayOfWeek { get => brm; set => SetFirstDayOfWeek(value); }
		[SpecialName] [return: Elrevia.Vcl.Controls.TDate] protected internal TDateTime get_MaxDate() => brn;
		[SpecialName] protected internal void set_MaxDate([Elrevia.Vcl.Controls.TDate] TDateTime Value) => SetMaxDate(Value);
		protected internal bool stored_MaxDate() => IsMaxDateStored();
		protected internal int MaxSelectRange { get => bro; set => SetMaxSelectRange(value); }
		[SpecialName] [return: Elrevia.Vcl.Controls.TDate] protected internal TDateTime get_MinDate() => brp;
		[SpecialName] protected internal void set_MinDate([Elrevia.Vcl.Controls.TDate] TDateTime Value) => SetMinDate(Value);
		protected internal bool stored_MinDate() => IsMinDateStored();
		protected internal int MonthDelta { get => brq; set => SetMonthDelta(value); }
		protected internal bool MultiSelect { get => brr; set => SetMultiSelect(value); }
		protected internal bool ShowToday { get => brs; set => SetShowToday(value); }
		protected internal bool ShowTodayCircle { get => brt; set => SetShowTodayCircle(value); }
		protected internal bool WeekNumbers { get => bru; set => SetWeekNumbers(value); }
		[MethodImpl(MethodImplOptions.Synchronized)] protected internal TOnGetMonthInfoEvent get_OnGetMonthInfo() => brv;
		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_OnGetMonthInfo(TOnGetMonthInfoEvent Value) => brv = Value;
		[Browsable(false)] protected internal event TOnGetMonthInfoEvent OnGetMonthInfo { [MethodImpl(MethodImplOptions.Synchronized)] add => set_OnGetMonthInfo(value); [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnGetMonthInfo() == value) set_OnGetMonthInfo(null); } }

		/// <summary>
		/// Defaults: today and its circle shown, the current moment as the date, the locale's first
		/// day of week, up to 31 selectable days, a one-month scroll step, and no minimum or
		/// maximum.
		/// </summary>
		public TCommonCalendar(Component AOwner) : base(AOwner)
		{
			Unit.CheckCommonControl(256);
			brs = true;
			brt = true;
			ControlStyle = Controls.TControlStyle.csClickEvents | Controls.TControlStyle.csOpaque | Controls.TControlStyle.csDoubleClicks | Controls.TControlStyle.csReflector;
			bri = new TMonthCalColors(this);
			brk = Elrevia.Vcl.Units.SysUtils.Now();
			brm = TCalDayOfWeek.dowLocaleDefault;
			bro = 31;
			brq = 1;
			brn = 0.0;
			brp = 0.0;
		}


		/// <summary>
		/// The colors object is freed after the base dispose, and the disposed flag stops it from
		/// being freed twice.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_) {
				base.Dispose();
				bri.Free();
				Disposed_ = true;
			}
		}


		/// <summary>
		/// Packs day numbers into a 32-bit mask where day N sets bit N-1, e.g. days 1, 15 and 31
		/// give 0x40004001. Zero, values above 31 and a null array are ignored, duplicates set the
		/// same bit once, and the mask is always reset to 0 first.
		/// </summary>
		public void BoldDays(uint[] Days, ref uint MonthBoldInfo)
		{
			MonthBoldInfo = 0;
			uint u, v;
			for (u = 0, v = (uint)(Days != null ? Days.Length : 0); u < v; u++) if (Days[(int)u] > 0 && Days[(int)u] < 32) MonthBoldInfo |= 1U << (int)Days[(int)u]- 1;
		}


		static TCommonCalendar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
