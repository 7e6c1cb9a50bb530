using System;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests.P017
{
    /// <summary>The calendar's month layout, on a calendar made as a form's designer makes one.</summary>
    public class CalendarTests
    {
        static TCalendar Calendar(DateTime Date, int StartOfWeek)
        {
            TCalendar C = new TCalendar(null);
            C.CalendarDate = Date;
            C.StartOfWeek = (TDayOfWeek)StartOfWeek;
            return C;
        }

        [Fact]
        public void TheFirstOfTheMonthSitsUnderItsWeekdayAndTheMonthEndsAtItsLastDay()
        {
            TCalendar C = Calendar(new DateTime(2026, 12, 14), 0);        // 1 December 2026 is a Tuesday
            Assert.Equal(0, C.CellDay(1, 1));                              // Monday before it: no day
            Assert.Equal(1, C.CellDay(2, 1));
            Assert.Equal(6, C.CellDay(0, 2));                              // the next Sunday starts row 2
            Assert.Equal(31, C.CellDay(4, 5));
            Assert.Equal(0, C.CellDay(5, 5));                              // after the month
            Assert.Equal(0, C.CellDay(2, 0));                              // the day-name row
            Assert.Equal("", C.CellText(1, 1));
            Assert.Equal("31", C.CellText(4, 5));
        }

        [Fact]
        public void AWeekStartingOnMondayShiftsTheDaysAndTheNamesOneColumnLeft()
        {
            TCalendar C = Calendar(new DateTime(2026, 12, 14), 1);
            Assert.Equal(1, C.CellDay(1, 1));
            Assert.Equal(7, C.CellDay(0, 2));
            Assert.Equal(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[1], C.CellText(0, 0));
            C = Calendar(new DateTime(2024, 2, 1), 1);                      // a leap February starting on Thursday
            Assert.Equal(29, C.DaysThisMonth);
            Assert.Equal(29, C.CellDay(3, 5));
            Assert.Equal(0, C.CellDay(4, 5));
        }
    }
}
