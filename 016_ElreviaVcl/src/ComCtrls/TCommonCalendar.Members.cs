using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// What TCommonCalendar's members call and its descendants override, which no file held: the
	/// calendar window and the three messages each kind of calendar sends its own way, and the
	/// class reference the month calendar's names.
	/// </summary>
	public abstract partial class TCommonCalendar
	{
		internal TMonthCalColors bri;         // CalColors
		internal ClassReference brj;          // CalExceptionClass
		internal TDateTime brk;               // the date and time (the first of a range)
		internal TDateTime brl;               // EndDate, the range's last day
		internal TCalDayOfWeek brm;           // FirstDayOfWeek
		internal TDateTime brn;               // MaxDate (0: none)
		internal int bro;                     // MaxSelectRange
		internal TDateTime brp;               // MinDate (0: none)
		internal int brq;                     // MonthDelta
		internal bool brr;                    // MultiSelect
		internal bool brs;                    // ShowToday
		internal bool brt;                    // ShowTodayCircle
		internal bool bru;                    // WeekNumbers
		internal TOnGetMonthInfoEvent brv;    // OnGetMonthInfo
		// The date and time and the exception class under the names the picker's file reads them by.
		internal TDateTime FDateTime { get => brk; set => brk = value; }
		internal ClassReference FCalExceptionClass { get => brj; set => brj = value; }

		public partial class pa
		{
			public static pa ctu;
		}

		[return: Elrevia.Vcl.Windows.HWND]
		protected internal abstract uint GetCalendarHandle();
		protected internal abstract bool MsgSetCalColors(int ColorIndex, TColor ColorValue);
		protected internal abstract bool MsgSetDateTime(_SYSTEMTIME Value);
		protected internal abstract bool MsgSetRange(int Flags, _SYSTEMTIME[] SysTime);

		/// <summary>The calendar's class reference under the name its descendants give it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class MetaTCommonCalendar : pa
		{
			public static MetaTCommonCalendar Instance;

			public virtual object Create(Component AOwner) { return __n44d8890f883820620ec58307(AOwner); }
		}
	}

	/// <summary>The fields of a calendar's colours: its calendar and the six colours.</summary>
	public partial class TMonthCalColors
	{
		internal TCommonCalendar brg;
		internal TColor brh;   // BackColor
		internal TColor b;     // TextColor
		internal TColor c;     // TitleBackColor
		internal TColor d;     // TitleTextColor
		internal TColor e;     // MonthBackColor
		internal TColor f;     // TrailingTextColor

		public partial class oz
		{
			public static oz ctt;
		}
	}
}
