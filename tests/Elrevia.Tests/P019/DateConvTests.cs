/*
 * Checks the unit-conversion and calendar helpers against known values: length, temperature, time,
 * mass and volume factors, leap-year rules, weekday and week numbering, and Unix time.
 * InitStdConvs is called first in the conversion test so that the standard families and their
 * units are registered before any of them is looked up.
 */
using System;
using Elrevia.Delphi;
using Xunit;
using Conv = Elrevia.Vcl.ConvUtils.Unit;
using Dates = Elrevia.Vcl.DateUtils.Unit;
using Std = Elrevia.Vcl.StdConvs.Unit;

namespace Elrevia.Tests.P019
{
    public class DateConvTests
    {
        [Fact]
        public void ConvertsBetweenTheStandardUnits()
        {
            Std.InitStdConvs();
            // One mile is 1.609344 km. The last argument asks xUnit for equality to nine decimal
            // places.
            Assert.Equal(1.609344, Conv.Convert(1, Std.duMiles, Std.duKilometers), 9);
            // Temperature needs an offset as well as a scale: 100 × 9/5 + 32 gives 212.
            Assert.Equal(212.0, Conv.Convert(100, Std.tuCelsius, Std.tuFahrenheit), 9);
            Assert.Equal(0.0, Conv.Convert(273.15, Std.tuKelvin, Std.tuCelsius), 9);
            Assert.Equal(36.0, Conv.Convert(1.5, Std.tuDays, Std.tuHours), 9);
            Assert.Equal(453.59237, Conv.Convert(1, Std.muPounds, Std.muGrams), 9);
            Assert.Equal(3.785411784, Conv.Convert(1, Std.vuFluidGallons, Std.vuLiters), 9);
            Assert.True(Conv.CompatibleConversionTypes(Std.duFeet, Std.duMeters));
            Assert.False(Conv.CompatibleConversionTypes(Std.duFeet, Std.tuHours));
            // Types of different families don't convert into each other.
            Assert.Throws<Elrevia.Vcl.ConvUtils.EConversionError>(() => Conv.Convert(1, Std.duFeet, Std.tuHours));
        }

        [Fact]
        public void DateRulesFollowTheCalendar()
        {
            Assert.Equal(29, Dates.DaysInAMonth(2024, 2));
            // 2100 divides by 100 but not by 400, so it is no leap year.
            Assert.Equal(28, Dates.DaysInAMonth(2100, 2));
            TDateTime LeapDay = Dates.EncodeDateTime(2024, 2, 29, 10, 30, 0, 0);
            // A year on from 29 February lands on the last day of February.
            Assert.Equal(Dates.EncodeDateTime(2025, 2, 28, 10, 30, 0, 0), Dates.IncYear(LeapDay, 1));
            Assert.Equal(4, Dates.DayOfTheWeek(LeapDay));          // Thursday, Monday is 1
            // A late-December Monday counts as week 1 of the next year, as ISO 8601 week numbering
            // does.
            Assert.Equal(1, Dates.WeekOfTheYear(Dates.EncodeDateTime(2024, 12, 30, 0, 0, 0, 0)));
            Assert.False(Dates.IsValidDate(2023, 2, 29));
            Assert.Throws<EConvertError>(() => Dates.EncodeDateTime(2023, 2, 29, 0, 0, 0, 0));
        }

        [Fact]
        public void UnixTimeRoundTripsThroughADate()
        {
            // Seconds go to a date value and back without losing a second.
            Assert.Equal(1000000000L, Dates.DateTimeToUnix(Dates.UnixToDateTime(1000000000)));
        }
    }
}
