using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The Calendar unit's month grid (no file held it; written from the unit, which names it and
    /// TDayOfWeek, and RegSamples, which registers its class reference): seven columns, a fixed
    /// row of day names and six rows of weeks starting on StartOfWeek (0 Sunday ... 6 Saturday).
    /// Only a cell holding a day of the month can be selected; selecting one makes it the date.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Calendar")]
    public partial class TCalendar : TCustomGrid
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class CalendarFactory : TCustomGrid.ro
        {
            public static CalendarFactory Instance;

            static CalendarFactory()
            {
                Instance = new CalendarFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCalendar).TypeHandle);
            }

            public CalendarFactory()
            {
                FInstanceTypeHandle = typeof(TCalendar).TypeHandle;
                FClassParent = TCustomGrid.ro.cwg;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCalendar(AOwner);
            }
        }

        internal DateTime FDate = DateTime.Today;
        internal TDayOfWeek FStartOfWeek;

        public TCalendar(Component AOwner) : base(AOwner)
        {
            FixedCols = 0;
            FixedRows = 1;
            ColCount = 7;
            RowCount = 7;
            ScrollBars = Elrevia.Vcl.StdCtrls.TScrollStyle.ssNone;
            Options = (Options & ~(TGridOptions.goRangeSelect)) | TGridOptions.goDrawFocusSelected;
            UpdateCalendar();
        }

        public event TNotifyEvent OnChange;

        public DateTime CalendarDate { get { return FDate; } set { SetDate(value); } }
        public int Day { get { return FDate.Day; } set { SetDate(new DateTime(FDate.Year, FDate.Month, value)); } }
        public int Month { get { return FDate.Month; } set { SetDate(new DateTime(FDate.Year, value, System.Math.Min(FDate.Day, DateTime.DaysInMonth(FDate.Year, value)))); } }
        public int Year { get { return FDate.Year; } set { SetDate(new DateTime(value, FDate.Month, System.Math.Min(FDate.Day, DateTime.DaysInMonth(value, FDate.Month)))); } }
        public TDayOfWeek StartOfWeek { get { return FStartOfWeek; } set { FStartOfWeek = (TDayOfWeek)((int)value % 7); UpdateCalendar(); } }
        public int DaysThisMonth { get { return DateTime.DaysInMonth(FDate.Year, FDate.Month); } }

        /// <summary>How many cells of the first week row come before the month's first day.</summary>
        internal int MonthOffset()
        {
            int First = (int)new DateTime(FDate.Year, FDate.Month, 1).DayOfWeek;
            return (First - (int)FStartOfWeek + 7) % 7;
        }

        /// <summary>The day of the month in a cell: 0 for the day-name row and the cells before and after the month.</summary>
        public int CellDay(int ACol, int ARow)
        {
            if (ARow < 1 || ACol < 0 || ACol > 6)
                return 0;
            int Result = (ARow - 1) * 7 + ACol + 1 - MonthOffset();
            return Result < 1 || Result > DaysThisMonth ? 0 : Result;
        }

        /// <summary>The text of a cell: a day name in the fixed row, else its day of the month or nothing.</summary>
        public string CellText(int ACol, int ARow)
        {
            if (ARow == 0)
                return CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[((int)FStartOfWeek + ACol) % 7];
            int D = CellDay(ACol, ARow);
            return D == 0 ? "" : D.ToString();
        }

        internal void SetDate(DateTime Value)
        {
            if (Value.Date == FDate)
                return;
            FDate = Value.Date;
            UpdateCalendar();
            if (OnChange != null)
                OnChange(this);
        }

        /// <summary>The current cell follows the date, and the grid is repainted for its month.</summary>
        public virtual void UpdateCalendar()
        {
            int Cell = FDate.Day - 1 + MonthOffset();
            MoveColRow(Cell % 7, Cell / 7 + 1, true, false);
            InvalidateGrid();
        }

        protected override bool SelectCell(int ACol, int ARow)
        {
            int D = CellDay(ACol, ARow);
            if (D == 0)
                return false;
            if (D != FDate.Day)
            {
                FDate = new DateTime(FDate.Year, FDate.Month, D);
                if (OnChange != null)
                    OnChange(this);
            }
            return base.SelectCell(ACol, ARow);
        }

        protected override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            string Text = CellText(ACol, ARow);
            Canvas.TextRect(ARect, ARect.Left + (ARect.Right - ARect.Left - Canvas.TextWidth(Text)) / 2,
                ARect.Top + (ARect.Bottom - ARect.Top - Canvas.TextHeight(Text)) / 2, Text);
        }
    }
}
