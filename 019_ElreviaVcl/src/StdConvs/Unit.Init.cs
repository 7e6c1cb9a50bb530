/*
 * Fills the unit's family and type fields by registering each family with ConvUtils and then every
 * type of that family against the returned family handle. Each display name is a resource string
 * looked up through RTLConsts. The two Reg overloads cover the two ways a type can relate to its
 * family's common unit: a constant factor, or a pair of procs. A family's handle is stored before
 * its types are registered because each Reg call passes it, and the du/au/vu/mu/tu fields hold
 * their registered values only once Init has run.
 */
using R = Elrevia.Vcl.RTLConsts.Unit;

namespace Elrevia.Vcl.StdConvs {
    public partial class Unit {

        /// <summary>
        /// Resolves AKey with LoadResString against the RTLConsts unit's type, so each family and
        /// type is registered under its resource text rather than the key name itself.
        /// </summary>
        private static string D(string AKey) {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(R), AKey);
        }

        /// <summary>
        /// AFactor is how many common units one of this type is worth. For example, with meters as
        /// the common unit, kilometers carry 1000, so 2.5 km stands for 2500 m.
        /// </summary>
        private static ushort Reg(ushort AFamily, string AKey, double AFactor) {
            return ConvUtils.Unit.RegisterConversionType(AFamily, D(AKey), AFactor);
        }

        /// <summary>
        /// Used for types that no single multiplier can express. ConvUtils receives the two procs
        /// in the order given, as the to-common and from-common directions.
        /// </summary>
        private static ushort Reg(ushort AFamily, string AKey, ConvUtils.TConversionProc AToCommon, ConvUtils.TConversionProc AFromCommon) {
            return ConvUtils.Unit.RegisterConversionType(AFamily, D(AKey), AToCommon, AFromCommon);
        }

        /// <summary>
        /// Registers the unit's conversion families and their types, each by its factor to the
        /// family's common unit (meters, square meters, cubic meters, grams, Celsius, days) or by a pair of conversion procs.
        /// </summary>
        private static void Init() {
            // Distance uses meters as its common unit. Meters have factor 1 and each metric prefix
            // is a power of ten, so 0.001 for millimeters means 1 mm is 0.001 m.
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
            // The customary lengths from here on use named MetersPer… constants as their factors,
            // each being the meters in one such unit.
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
            duRods = Reg(cbDistance, R.SRodsDescription, MetersPerRod);
            duChains = Reg(cbDistance, R.SChainsDescription, MetersPerChain);
            duLinks = Reg(cbDistance, R.SLinksDescription, MetersPerLink);
            duPicas = Reg(cbDistance, R.SPicasDescription, MetersPerPica);
            duPoints = Reg(cbDistance, R.SPointsDescription, MetersPerPoint);

            // Area uses square meters, so each metric step is the square of the length step. Since
            // 1 cm is 0.01 m, 1 cm² is 0.01² = 1e-4 m².
            cbArea = ConvUtils.Unit.RegisterConversionFamily(D(R.SAreaDescription));
            auSquareMillimeters = Reg(cbArea, R.SSquareMillimetersDescription, 1e-6);
            auSquareCentimeters = Reg(cbArea, R.SSquareCentimetersDescription, 1e-4);
            auSquareDecimeters = Reg(cbArea, R.SSquareDecimetersDescription, 0.01);
            auSquareMeters = Reg(cbArea, R.SSquareMetersDescription, 1);
            auSquareDecameters = Reg(cbArea, R.SSquareDecametersDescription, 100);
            auSquareHectometers = Reg(cbArea, R.SSquareHectometersDescription, 1e4);
            auSquareKilometers = Reg(cbArea, R.SSquareKilometersDescription, 1e6);
            auSquareInches = Reg(cbArea, R.SSquareInchesDescription, SquareMetersPerSquareInch);
            auSquareFeet = Reg(cbArea, R.SSquareFeetDescription, SquareMetersPerSquareFoot);
            auSquareYards = Reg(cbArea, R.SSquareYardsDescription, SquareMetersPerSquareYard);
            auSquareMiles = Reg(cbArea, R.SSquareMilesDescription, SquareMetersPerSquareMile);
            auAcres = Reg(cbArea, R.SAcresDescription, SquareMetersPerAcre);
            // Centares, ares and hectares are 1, 100 and 1e4 square meters. Centares therefore
            // convert one to one with square meters, ares with square decameters, and hectares
            // with square hectometers.
            auCentares = Reg(cbArea, R.SCentaresDescription, 1);
            auAres = Reg(cbArea, R.SAresDescription, 100);
            auHectares = Reg(cbArea, R.SHectaresDescription, 1e4);
            auSquareRods = Reg(cbArea, R.SSquareRodsDescription, SquareMetersPerSquareRod);

            // Volume uses cubic meters, and each metric step is the cube of the length step. For
            // example, 1 cm³ is 0.01³ = 1e-6 m³.
            cbVolume = ConvUtils.Unit.RegisterConversionFamily(D(R.SVolumeDescription));
            vuCubicMillimeters = Reg(cbVolume, R.SCubicMillimetersDescription, 1e-9);
            vuCubicCentimeters = Reg(cbVolume, R.SCubicCentimetersDescription, 1e-6);
            vuCubicDecimeters = Reg(cbVolume, R.SCubicDecimetersDescription, 0.001);
            vuCubicMeters = Reg(cbVolume, R.SCubicMetersDescription, 1);
            vuCubicDecameters = Reg(cbVolume, R.SCubicDecametersDescription, 1e3);
            vuCubicHectometers = Reg(cbVolume, R.SCubicHectometersDescription, 1e6);
            vuCubicKilometers = Reg(cbVolume, R.SCubicKilometersDescription, 1e9);
            vuCubicInches = Reg(cbVolume, R.SCubicInchesDescription, CubicMetersPerCubicInch);
            vuCubicFeet = Reg(cbVolume, R.SCubicFeetDescription, CubicMetersPerCubicFoot);
            vuCubicYards = Reg(cbVolume, R.SCubicYardsDescription, CubicMetersPerCubicYard);
            vuCubicMiles = Reg(cbVolume, R.SCubicMilesDescription, CubicMetersPerCubicMile);
            // Liters register against cubic meters as well. A liter is 0.001 m³, so a milliliter
            // gets 1e-6, the same factor as cubic centimeters, and kiloliters equal cubic meters.
            vuMilliLiters = Reg(cbVolume, R.SMilliLitersDescription, 1e-6);
            vuCentiLiters = Reg(cbVolume, R.SCentiLitersDescription, 1e-5);
            vuDeciLiters = Reg(cbVolume, R.SDeciLitersDescription, 1e-4);
            vuLiters = Reg(cbVolume, R.SLitersDescription, 0.001);
            vuDecaLiters = Reg(cbVolume, R.SDecaLitersDescription, 0.01);
            vuHectoLiters = Reg(cbVolume, R.SHectoLitersDescription, 0.1);
            vuKiloLiters = Reg(cbVolume, R.SKiloLitersDescription, 1);
            vuAcreFeet = Reg(cbVolume, R.SAcreFeetDescription, CubicMetersPerAcreFoot);
            vuAcreInches = Reg(cbVolume, R.SAcreInchesDescription, CubicMetersPerAcreInch);
            vuCords = Reg(cbVolume, R.SCordsDescription, CubicMetersPerCord);
            vuCordFeet = Reg(cbVolume, R.SCordFeetDescription, CubicMetersPerCordFoot);
            // Steres share the cubic meter's factor of 1. Decisteres are a tenth of that and
            // decasteres ten times it.
            vuDecisteres = Reg(cbVolume, R.SDecisteresDescription, 0.1);
            vuSteres = Reg(cbVolume, R.SSteresDescription, 1);
            vuDecasteres = Reg(cbVolume, R.SDecasteresDescription, 10);
            // US fluid, US dry and UK measures are registered as separate types, each with its own
            // CubicMetersPer… constant.
            vuFluidGallons = Reg(cbVolume, R.SFluidGallonsDescription, CubicMetersPerUSFluidGallon);
            vuFluidQuarts = Reg(cbVolume, R.SFluidQuartsDescription, CubicMetersPerUSFluidQuart);
            vuFluidPints = Reg(cbVolume, R.SFluidPintsDescription, CubicMetersPerUSFluidPint);
            vuFluidCups = Reg(cbVolume, R.SFluidCupsDescription, CubicMetersPerUSFluidCup);
            vuFluidGills = Reg(cbVolume, R.SFluidGillsDescription, CubicMetersPerUSFluidGill);
            vuFluidOunces = Reg(cbVolume, R.SFluidOuncesDescription, CubicMetersPerUSFluidOunce);
            vuFluidTablespoons = Reg(cbVolume, R.SFluidTablespoonsDescription, CubicMetersPerUSFluidTablespoon);
            vuFluidTeaspoons = Reg(cbVolume, R.SFluidTeaspoonsDescription, CubicMetersPerUSFluidTeaspoon);
            vuDryGallons = Reg(cbVolume, R.SDryGallonsDescription, CubicMetersPerUSDryGallon);
            vuDryQuarts = Reg(cbVolume, R.SDryQuartsDescription, CubicMetersPerUSDryQuart);
            vuDryPints = Reg(cbVolume, R.SDryPintsDescription, CubicMetersPerUSDryPint);
            vuDryPecks = Reg(cbVolume, R.SDryPecksDescription, CubicMetersPerUSDryPeck);
            vuDryBuckets = Reg(cbVolume, R.SDryBucketsDescription, CubicMetersPerUSDryBucket);
            vuDryBushels = Reg(cbVolume, R.SDryBushelsDescription, CubicMetersPerUSDryBushel);
            vuUKGallons = Reg(cbVolume, R.SUKGallonsDescription, CubicMetersPerUKGallon);
            vuUKPottles = Reg(cbVolume, R.SUKPottlesDescription, CubicMetersPerUKPottle);
            vuUKQuarts = Reg(cbVolume, R.SUKQuartsDescription, CubicMetersPerUKQuart);
            vuUKPints = Reg(cbVolume, R.SUKPintsDescription, CubicMetersPerUKPint);
            vuUKGills = Reg(cbVolume, R.SUKGillsDescription, CubicMetersPerUKGill);
            vuUKOunces = Reg(cbVolume, R.SUKOuncesDescription, CubicMetersPerUKOunce);
            vuUKPecks = Reg(cbVolume, R.SUKPecksDescription, CubicMetersPerUKPeck);
            vuUKBuckets = Reg(cbVolume, R.SUKBucketsDescription, CubicMetersPerUKBucket);
            vuUKBushels = Reg(cbVolume, R.SUKBushelsDescription, CubicMetersPerUKBushel);

            // Mass uses grams, not kilograms, as its common unit. Kilograms carry 1000 and metric
            // tons 1e6, so 2 t is 2,000,000 g, or 2000 kg.
            cbMass = ConvUtils.Unit.RegisterConversionFamily(D(R.SMassDescription));
            muNanograms = Reg(cbMass, R.SNanogramsDescription, 1e-9);
            muMicrograms = Reg(cbMass, R.SMicrogramsDescription, 1e-6);
            muMilligrams = Reg(cbMass, R.SMilligramsDescription, 0.001);
            muCentigrams = Reg(cbMass, R.SCentigramsDescription, 0.01);
            muDecigrams = Reg(cbMass, R.SDecigramsDescription, 0.1);
            muGrams = Reg(cbMass, R.SGramsDescription, 1);
            muDecagrams = Reg(cbMass, R.SDecagramsDescription, 10);
            muHectograms = Reg(cbMass, R.SHectogramsDescription, 100);
            muKilograms = Reg(cbMass, R.SKilogramsDescription, 1000);
            muMetricTons = Reg(cbMass, R.SMetricTonsDescription, 1e6);
            // The customary masses take GramsPer… constants as factors, each being the grams in
            // one such unit.
            muDrams = Reg(cbMass, R.SDramsDescription, GramsPerDrams);
            muGrains = Reg(cbMass, R.SGrainsDescription, GramsPerGrains);
            muLongTons = Reg(cbMass, R.SLongTonsDescription, GramsPerLongTons);
            muTons = Reg(cbMass, R.STonsDescription, GramsPerTons);
            muOunces = Reg(cbMass, R.SOuncesDescription, GramsPerOunces);
            muPounds = Reg(cbMass, R.SPoundsDescription, GramsPerPound);
            muStones = Reg(cbMass, R.SStonesDescription, GramsPerStones);

            // Temperature's common unit is Celsius, the only temperature type here registered with
            // a plain factor.
            cbTemperature = ConvUtils.Unit.RegisterConversionFamily(D(R.STemperatureDescription));
            tuCelsius = Reg(cbTemperature, R.SCelsiusDescription, 1);
            // Kelvin, Fahrenheit, Rankine and Réaumur each register with a pair of procs instead
            // of a factor. Each pair reaches ConvUtils in the order written on its line.
            tuKelvin = Reg(cbTemperature, R.SKelvinDescription, KELVIN_FROM_CELSIUS, CELSIUS_FROM_KELVIN);
            tuFahrenheit = Reg(cbTemperature, R.SFahrenheitDescription, FahrenheitToCelsius, CelsiusToFahrenheit);
            tuRankine = Reg(cbTemperature, R.SRankineDescription, RANKINE_FROM_CELSIUS, CELSIUS_FROM_RANKINE);
            tuReaumur = Reg(cbTemperature, R.SReaumurDescription, CELSIUS_FROM_REAUMUR, REAUMUR_FROM_CELSIUS);

            // Time counts in days, so smaller units are fractions of a day. An hour is 1/24, a
            // minute 1/1440 and a second 1/86400 of the common unit.
            cbTime = ConvUtils.Unit.RegisterConversionFamily(D(R.STimeDescription));
            tuMilliSeconds = Reg(cbTime, R.SMilliSecondsDescription, 1 / 86400000.0);
            tuSeconds = Reg(cbTime, R.SSecondsDescription, 1 / 86400.0);
            tuMinutes = Reg(cbTime, R.SMinutesDescription, 1 / 1440.0);
            tuHours = Reg(cbTime, R.SHoursDescription, 1 / 24.0);
            tuDays = Reg(cbTime, R.SDaysDescription, 1);
            tuWeeks = Reg(cbTime, R.SWeeksDescription, 7);
            tuFortnights = Reg(cbTime, R.SFortnightsDescription, 14);
            // Months and years use a mean year of 365.2425 days, so a month is 365.2425 / 12 =
            // 30.436875 days rather than any calendar month.
            tuMonths = Reg(cbTime, R.SMonthsDescription, 365.2425 / 12);
            tuYears = Reg(cbTime, R.SYearsDescription, 365.2425);
            // Decades, centuries and millennia are that mean year times 10, 100 and 1000.
            tuDecades = Reg(cbTime, R.SDecadesDescription, 3652.425);
            tuCenturies = Reg(cbTime, R.SCenturiesDescription, 36524.25);
            tuMillennia = Reg(cbTime, R.SMillenniaDescription, 365242.5);
            // A TDateTime counts days, with the fraction as the time of day, so it shares the
            // factor 1 of days.
            tuDateTime = Reg(cbTime, R.SDateTimeDescription, 1);
            // Julian and modified Julian dates count days from other starting points, so they
            // register with pairs of procs rather than factors.
            tuJulianDate = Reg(cbTime, R.SJulianDateDescription, DateTimeFromJulian, JulianFromDateTime);
            tuModifiedJulianDate = Reg(cbTime, R.SModifiedJulianDateDescription, MJFromJulian, JulianFromMJ);
        }
    }
}
