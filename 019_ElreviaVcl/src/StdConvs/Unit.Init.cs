using R = Elrevia.Vcl.RTLConsts.Unit;

namespace Elrevia.Vcl.StdConvs {
    public partial class Unit {

        private static string D(string AKey) {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(R), AKey);
        }

        private static ushort Reg(ushort AFamily, string AKey, double AFactor) {
            return ConvUtils.Unit.RegisterConversionType(AFamily, D(AKey), AFactor);
        }

        private static ushort Reg(ushort AFamily, string AKey, ConvUtils.TConversionProc AToCommon, ConvUtils.TConversionProc AFromCommon) {
            return ConvUtils.Unit.RegisterConversionType(AFamily, D(AKey), AToCommon, AFromCommon);
        }

        /// <summary>
        /// Registers the unit's conversion families and their types, each by its factor to the
        /// family's common unit (meters, grams, Celsius, days) or by a pair of conversion procs.
        /// </summary>
        private static void Init() {
            cbDistance = ConvUtils.Unit.RegisterConversionFamily(D(R.SDistanceDescription));
            duMicromicrons = Reg(cbDistance, R.SMicromicronsDescription, 1e-12);
            duAngstroms = Reg(cbDistance, R.SAngstromsDescription, 1e-10);
            duMillimicrons = Reg(cbDistance, R.SMillimicronsDescription, 1e-9);
            duMicrons = Reg(cbDistance, R.SMicronsDescription, 1e-6);
            duMillimeters = Reg(cbDistance, R.SMillimetersDescription, 0.001);
            duCentimeters = Reg(cbDistance, R.SCentimetersDescription, 0.01);
            duDecimeters = Reg(cbDistance, R.SDecimetersDescription, 0.1);
            duMeters = Reg(cbDistance, R.SMetersDescription, 1);
            duDecameters = Reg(cbDistance, R.SDecametersDescription, 10);
            duHectometers = Reg(cbDistance, R.SHectometersDescription, 100);
            duKilometers = Reg(cbDistance, R.SKilometersDescription, 1000);
            duMegameters = Reg(cbDistance, R.SMegametersDescription, 1e6);
            duGigameters = Reg(cbDistance, R.SGigametersDescription, 1e9);
            duInches = Reg(cbDistance, R.SInchesDescription, MetersPerInch);
            duFeet = Reg(cbDistance, R.SFeetDescription, MetersPerFoot);
            duYards = Reg(cbDistance, R.SYardsDescription, MetersPerYard);
            duMiles = Reg(cbDistance, R.SMilesDescription, MetersPerMile);
            duNauticalMiles = Reg(cbDistance, R.SNauticalMilesDescription, MetersPerNauticalMiles);
            duAstronomicalUnits = Reg(cbDistance, R.SAstronomicalUnitsDescription, MetersPerAstronomicalUnit);
            duLightYears = Reg(cbDistance, R.SLightYearsDescription, MetersPerLightYear);
            duParsecs = Reg(cbDistance, R.SParsecsDescription, MetersPerParsec);
            duCubits = Reg(cbDistance, R.SCubitsDescription, MetersPerCubit);
            duFathoms = Reg(cbDistance, R.SFathomsDescription, MetersPerFathom);
            duFurlongs = Reg(cbDistance, R.SFurlongsDescription, MetersPerFurlong);
            duHands = Reg(cbDistance, R.SHandsDescription, MetersPerHand);
            duPaces = Reg(cbDistance, R.SPacesDescription, MetersPerPace);

            ushort LMass = ConvUtils.Unit.RegisterConversionFamily(D(R.SMassDescription));
            muHectograms = Reg(LMass, R.SHectogramsDescription, 100);
            muKilograms = Reg(LMass, R.SKilogramsDescription, 1000);
            muMetricTons = Reg(LMass, R.SMetricTonsDescription, 1e6);
            muDrams = Reg(LMass, R.SDramsDescription, GramsPerDrams);
            muGrains = Reg(LMass, R.SGrainsDescription, GramsPerGrains);
            muLongTons = Reg(LMass, R.SLongTonsDescription, GramsPerLongTons);
            muTons = Reg(LMass, R.STonsDescription, GramsPerTons);
            muOunces = Reg(LMass, R.SOuncesDescription, GramsPerOunces);
            muPounds = Reg(LMass, R.SPoundsDescription, GramsPerPound);
            muStones = Reg(LMass, R.SStonesDescription, GramsPerStones);

            cbTemperature = ConvUtils.Unit.RegisterConversionFamily(D(R.STemperatureDescription));
            tuCelsius = Reg(cbTemperature, R.SCelsiusDescription, 1);
            tuKelvin = Reg(cbTemperature, R.SKelvinDescription, KELVIN_FROM_CELSIUS, CELSIUS_FROM_KELVIN);
            tuFahrenheit = Reg(cbTemperature, R.SFahrenheitDescription, FahrenheitToCelsius, CelsiusToFahrenheit);
            tuRankine = Reg(cbTemperature, R.SRankineDescription, RANKINE_FROM_CELSIUS, CELSIUS_FROM_RANKINE);
            tuReaumur = Reg(cbTemperature, R.SReaumurDescription, CELSIUS_FROM_REAUMUR, REAUMUR_FROM_CELSIUS);

            cbTime = ConvUtils.Unit.RegisterConversionFamily(D(R.STimeDescription));
            tuMilliSeconds = Reg(cbTime, R.SMilliSecondsDescription, 1 / 86400000.0);
            tuSeconds = Reg(cbTime, R.SSecondsDescription, 1 / 86400.0);
            tuMinutes = Reg(cbTime, R.SMinutesDescription, 1 / 1440.0);
            tuHours = Reg(cbTime, R.SHoursDescription, 1 / 24.0);
            tuDays = Reg(cbTime, R.SDaysDescription, 1);
            tuWeeks = Reg(cbTime, R.SWeeksDescription, 7);
            tuFortnights = Reg(cbTime, R.SFortnightsDescription, 14);
            tuMonths = Reg(cbTime, R.SMonthsDescription, 365.2425 / 12);
            tuYears = Reg(cbTime, R.SYearsDescription, 365.2425);
            tuDecades = Reg(cbTime, R.SDecadesDescription, 3652.425);
            tuCenturies = Reg(cbTime, R.SCenturiesDescription, 36524.25);
            tuMillennia = Reg(cbTime, R.SMillenniaDescription, 365242.5);
            tuDateTime = Reg(cbTime, R.SDateTimeDescription, 1);
            tuJulianDate = Reg(cbTime, R.SJulianDateDescription, DateTimeFromJulian, JulianFromDateTime);
            tuModifiedJulianDate = Reg(cbTime, R.SModifiedJulianDateDescription, MJFromJulian, JulianFromMJ);
        }
    }
}
