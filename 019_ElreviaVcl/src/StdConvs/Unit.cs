/*
 * Holds numeric identifiers for units of distance, area, volume, mass, temperature and time. It
 * also holds the factors that take each non-metric unit to meters, square meters, cubic meters or
 * grams, and helpers that move values between temperature scales and between date-time and
 * Julian-day forms. The identifier fields are static ushorts with no initialiser, so each reads
 * zero until some code assigns it. The static constructor forces five other types through their
 * type initialisers in a fixed order and only then calls Init. InitStdConvs has an empty body, so
 * calling it only makes the runtime run that static constructor first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdConvs {
    public partial class Unit {

        /// <summary>
        /// Each group opens with a cb field followed by unit fields sharing one name prefix. Every
        /// field is zero until assigned, so before that any two of them compare equal and cannot
        /// tell units apart.
        /// </summary>
        public static ushort cbDistance;
        public static ushort duMicromicrons;
        public static ushort duAngstroms;
        public static ushort duMillimicrons;
        public static ushort duMicrons;
        public static ushort duMillimeters;
        public static ushort duCentimeters;
        public static ushort duDecimeters;
        public static ushort duMeters;
        public static ushort duDecameters;
        public static ushort duHectometers;
        public static ushort duKilometers;
        public static ushort duMegameters;
        public static ushort duGigameters;
        public static ushort duInches;
        public static ushort duFeet;
        public static ushort duYards;
        public static ushort duMiles;
        public static ushort duNauticalMiles;
        public static ushort duAstronomicalUnits;
        public static ushort duLightYears;
        public static ushort duParsecs;
        public static ushort duCubits;
        public static ushort duFathoms;
        public static ushort duFurlongs;
        public static ushort duHands;
        public static ushort duPaces;
        public static ushort duRods;
        public static ushort duChains;
        public static ushort duLinks;
        public static ushort duPicas;
        public static ushort duPoints;
        public static ushort cbArea;
        public static ushort auSquareMillimeters;
        public static ushort auSquareCentimeters;
        public static ushort auSquareDecimeters;
        public static ushort auSquareMeters;
        public static ushort auSquareDecameters;
        public static ushort auSquareHectometers;
        public static ushort auSquareKilometers;
        public static ushort auSquareInches;
        public static ushort auSquareFeet;
        public static ushort auSquareYards;
        public static ushort auSquareMiles;
        public static ushort auAcres;
        public static ushort auCentares;
        public static ushort auAres;
        public static ushort auHectares;
        public static ushort auSquareRods;
        public static ushort cbVolume;
        public static ushort vuCubicMillimeters;
        public static ushort vuCubicCentimeters;
        public static ushort vuCubicDecimeters;
        public static ushort vuCubicMeters;
        public static ushort vuCubicDecameters;
        public static ushort vuCubicHectometers;
        public static ushort vuCubicKilometers;
        public static ushort vuCubicInches;
        public static ushort vuCubicFeet;
        public static ushort vuCubicYards;
        public static ushort vuCubicMiles;
        public static ushort vuMilliLiters;
        public static ushort vuCentiLiters;
        public static ushort vuDeciLiters;
        public static ushort vuLiters;
        public static ushort vuDecaLiters;
        public static ushort vuHectoLiters;
        public static ushort vuKiloLiters;
        public static ushort vuAcreFeet;
        public static ushort vuAcreInches;
        public static ushort vuCords;
        public static ushort vuCordFeet;
        public static ushort vuDecisteres;
        public static ushort vuSteres;
        public static ushort vuDecasteres;
        public static ushort vuFluidGallons;
        public static ushort vuFluidQuarts;
        public static ushort vuFluidPints;
        public static ushort vuFluidCups;
        public static ushort vuFluidGills;
        public static ushort vuFluidOunces;
        public static ushort vuFluidTablespoons;
        public static ushort vuFluidTeaspoons;
        public static ushort vuDryGallons;
        public static ushort vuDryQuarts;
        public static ushort vuDryPints;
        public static ushort vuDryPecks;
        public static ushort vuDryBuckets;
        public static ushort vuDryBushels;
        public static ushort vuUKGallons;
        public static ushort vuUKPottles;
        public static ushort vuUKQuarts;
        public static ushort vuUKPints;
        public static ushort vuUKGills;
        public static ushort vuUKOunces;
        public static ushort vuUKPecks;
        public static ushort vuUKBuckets;
        public static ushort vuUKBushels;
        public static ushort cbMass;
        public static ushort muNanograms;
        public static ushort muMicrograms;
        public static ushort muMilligrams;
        public static ushort muCentigrams;
        public static ushort muDecigrams;
        public static ushort muGrams;
        public static ushort muDecagrams;
        public static ushort muHectograms;
        public static ushort muKilograms;
        public static ushort muMetricTons;
        public static ushort muDrams;
        public static ushort muGrains;
        public static ushort muLongTons;
        public static ushort muTons;
        public static ushort muOunces;
        public static ushort muPounds;
        public static ushort muStones;
        /// <summary>
        /// The temperature and time groups both use the tu prefix, so only the rest of each name
        /// separates a temperature unit from a time unit.
        /// </summary>
        public static ushort cbTemperature;
        public static ushort tuCelsius;
        public static ushort tuKelvin;
        public static ushort tuFahrenheit;
        public static ushort tuRankine;
        public static ushort tuReaumur;
        public static ushort cbTime;
        public static ushort tuMilliSeconds;
        public static ushort tuSeconds;
        public static ushort tuMinutes;
        public static ushort tuHours;
        public static ushort tuDays;
        public static ushort tuWeeks;
        public static ushort tuFortnights;
        public static ushort tuMonths;
        public static ushort tuYears;
        public static ushort tuDecades;
        public static ushort tuCenturies;
        public static ushort tuMillennia;
        /// <summary>
        /// These three are the date-style units that the Julian and modified Julian helpers below
        /// convert between.
        /// </summary>
        public static ushort tuDateTime;
        public static ushort tuJulianDate;
        public static ushort tuModifiedJulianDate;
        /// <summary>
        /// Multiplying a value by a distance factor gives meters, and dividing gives it back; for
        /// example, 10 inches × 0.0254 = 0.254 m.
        /// </summary>
        public const double MetersPerInch = 0.0254;
        /// <summary>
        /// Equals 12 × MetersPerInch (0.3048); the trailing digits are double rounding. The yard (3
        /// feet) and mile (5280 feet) below are built the same way.
        /// </summary>
        public const double MetersPerFoot = 0.30479999999999996;
        public const double MetersPerYard = 0.9143999999999999;
        public const double MetersPerMile = 1609.3439999999998;
        /// <summary>
        /// Declared as ushort, not double; C# widens it to double wherever it meets double
        /// arithmetic, so 2 nautical miles × 1852 = 3704.0 m.
        /// </summary>
        public const ushort MetersPerNauticalMiles = 1852;
        public const double MetersPerAstronomicalUnit = 1.49598e+11;
        public const double MetersPerLightSecond = 299792458;
        public const double MetersPerLightYear = 9.460528404879358e+15;
        public const double MetersPerParsec = 3.0856802484953068e+16;
        /// <summary>
        /// Cubit is 1.5 feet, fathom 6 feet, hand 4 inches and pace 2.5 feet, each within double
        /// rounding of that multiple of the inch or foot factor.
        /// </summary>
        public const double MetersPerCubit = 0.4572;
        public const double MetersPerFathom = 1.8287999999999998;
        /// <summary>
        /// Chain is 4 rods (4 × 5.0292 = 20.1168), furlong is 10 chains and link is a hundredth of
        /// a chain.
        /// </summary>
        public const double MetersPerFurlong = 201.16799999999998;
        public const double MetersPerHand = 0.1016;
        public const double MetersPerPace = 0.762;
        public const double MetersPerRod = 5.0291999999999994;
        public const double MetersPerChain = 20.116799999999998;
        public const double MetersPerLink = 0.20116799999999999;
        /// <summary>
        /// Pica is exactly 12 points: 12 × 0.0003514598 = 0.0042175176.
        /// </summary>
        public const double MetersPerPoint = 0.0003514598;
        public const double MetersPerPica = 0.0042175176;
        /// <summary>
        /// Area factors are squares of the distance ones, e.g. 0.3048² = 0.09290304 per square
        /// foot. Acre is 43560 square feet and square rod is 5.0292².
        /// </summary>
        public const double SquareMetersPerSquareInch = 0.00064516;
        public const double SquareMetersPerSquareFoot = 0.09290303999999998;
        public const double SquareMetersPerSquareYard = 0.8361273599999998;
        public const double SquareMetersPerSquareMile = 2.5899881103359996e+06;
        public const double SquareMetersPerAcre = 4046.856422399999;
        public const double SquareMetersPerSquareRod = 25.292852639999996;
        /// <summary>
        /// Cubic inch and foot are cubes of the inch and foot factors. Acre-foot and acre-inch are
        /// the acre times the foot or inch factor. Cord is 128 cubic feet and cord foot is 16.
        /// </summary>
        public const double CubicMetersPerCubicInch = 1.6387064e-05;
        public const double CubicMetersPerCubicFoot = 0.02831684659199999;
        public const double CubicMetersPerCubicYard = 0.7645548579839997;
        public const double CubicMetersPerCubicMile = 4.1681818254405785e+09;
        public const double CubicMetersPerAcreFoot = 1233.4818375475195;
        public const double CubicMetersPerAcreInch = 102.79015312895997;
        public const double CubicMetersPerCord = 3.6245563637759988;
        public const double CubicMetersPerCordFoot = 0.45306954547199985;
        /// <summary>
        /// Each US fluid step is a fixed fraction of the one above: quart is a quarter gallon, pint
        /// half a quart, cup half a pint, gill half a cup, ounce a quarter gill, tablespoon half an
        /// ounce and teaspoon a third of a tablespoon.
        /// </summary>
        public const double CubicMetersPerUSFluidGallon = 0.0037854117839999997;
        public const double CubicMetersPerUSFluidQuart = 0.0009463529459999999;
        public const double CubicMetersPerUSFluidPint = 0.00047317647299999996;
        public const double CubicMetersPerUSFluidCup = 0.00023658823649999998;
        public const double CubicMetersPerUSFluidGill = 0.00011829411824999999;
        public const double CubicMetersPerUSFluidOunce = 2.9573529562499998e-05;
        public const double CubicMetersPerUSFluidTablespoon = 1.4786764781249999e-05;
        public const double CubicMetersPerUSFluidTeaspoon = 4.92892159375e-06;
        /// <summary>
        /// Dry quart is a quarter of the dry gallon and pint half a quart. Peck, bucket and bushel
        /// are 2, 4 and 8 dry gallons.
        /// </summary>
        public const double CubicMetersPerUSDryGallon = 0.00440488377086;
        public const double CubicMetersPerUSDryQuart = 0.001101220942715;
        public const double CubicMetersPerUSDryPint = 0.0005506104713575;
        public const double CubicMetersPerUSDryPeck = 0.00880976754172;
        public const double CubicMetersPerUSDryBucket = 0.01761953508344;
        public const double CubicMetersPerUSDryBushel = 0.03523907016688;
        /// <summary>
        /// UK pottle, quart and pint are 1/2, 1/4 and 1/8 gallon, gill is a quarter pint and ounce
        /// a twentieth of a pint. Peck, bucket and bushel are 2, 4 and 8 gallons.
        /// </summary>
        public const double CubicMetersPerUKGallon = 0.00454609;
        public const double CubicMetersPerUKPottle = 0.002273045;
        public const double CubicMetersPerUKQuart = 0.0011365225;
        public const double CubicMetersPerUKPint = 0.00056826125;
        public const double CubicMetersPerUKGill = 0.0001420653125;
        public const double CubicMetersPerUKOunce = 2.84130625e-05;
        public const double CubicMetersPerUKPeck = 0.00909218;
        public const double CubicMetersPerUKBucket = 0.01818436;
        public const double CubicMetersPerUKBushel = 0.03636872;
        /// <summary>
        /// Mass factors are grams per unit, all tied to the pound. Ounce is 1/16 pound and dram
        /// 1/16 ounce. Grain is 1/7000 pound, stone 14 pounds, ton 2000 pounds and long ton 2240
        /// pounds.
        /// </summary>
        public const double GramsPerPound = 453.59237;
        public const double GramsPerDrams = 1.7718451953125;
        public const double GramsPerGrains = 0.06479891;
        public const double GramsPerTons = 907184.74;
        public const double GramsPerLongTons = 1.0160469088000001e+06;
        public const double GramsPerOunces = 28.349523125;
        public const double GramsPerStones = 6350.293180000001;

        #region Temperature conversions

        /// <summary>
        /// Subtracts 32 before scaling by 5/9. For example, 212 gives (180 × 5) / 9 = 100.
        /// </summary>
        public static double FahrenheitToCelsius([In] double AValue) {
            return ((AValue-32.0)*5.0)/9.0;
        }

        /// <summary>
        /// Inverse of FahrenheitToCelsius: 100 gives 900 / 5 + 32 = 212.
        /// </summary>
        public static double CelsiusToFahrenheit([In] double AValue) {
            return (AValue*9.0)/5.0+32.0;
        }

        /// <summary>
        /// Subtracts 273.15 from its argument, so 300 gives 26.85; the result is on the Celsius
        /// scale when the input is in kelvin.
        /// </summary>
        internal static double KELVIN_FROM_CELSIUS([In] double k) {
            return k-273.15;
        }

        /// <summary>
        /// Adds 273.15, so 0 gives 273.15; this undoes the subtraction above.
        /// </summary>
        internal static double CELSIUS_FROM_KELVIN([In] double k) {
            return k+273.15;
        }

        /// <summary>
        /// Shifts the input down by 459.67 and then applies FahrenheitToCelsius. For example,
        /// 491.67 gives 32 and then 0, taking a Rankine reading to Celsius.
        /// </summary>
        internal static double RANKINE_FROM_CELSIUS([In] double k) {
            return FahrenheitToCelsius(k-459.67);
        }

        /// <summary>
        /// Applies CelsiusToFahrenheit and then adds 459.67, so 0 gives 32 + 459.67 = 491.67,
        /// reversing the line above.
        /// </summary>
        internal static double CELSIUS_FROM_RANKINE([In] double k) {
            return CelsiusToFahrenheit(k)+459.67;
        }

        /// <summary>
        /// Goes through Fahrenheit, which nets out to multiplying by 4/5: 100 gives (212 − 32) × 4
        /// / 9 = 80.
        /// </summary>
        internal static double REAUMUR_FROM_CELSIUS([In] double k) {
            return (CelsiusToFahrenheit(k)-32.0)*4.0/9.0;
        }

        /// <summary>
        /// Reverses the step above by multiplying by 9/4 and adding 32 before FahrenheitToCelsius.
        /// So 80 gives 212 and then 100, a net factor of 5/4.
        /// </summary>
        internal static double CELSIUS_FROM_REAUMUR([In] double k) {
            return FahrenheitToCelsius(k*9.0/4.0+32.0);
        }

        /// <summary>
        /// Casts the double to TDateTime and passes it to DateUtils, returning the Julian date as a
        /// plain double.
        /// </summary>
        internal static double JulianFromDateTime([In] double k) {
            return DateUtils.Unit.DateTimeToJulianDate((TDateTime)k);
        }

        /// <summary>
        /// Hands the double to DateUtils as a Julian date and casts the returned TDateTime back to
        /// double.
        /// </summary>
        internal static double DateTimeFromJulian([In] double k) {
            return (double)DateUtils.Unit.JulianDateToDateTime(k);
        }

        /// <summary>
        /// Despite the name, this sends the value to DateTimeToModifiedJulianDate, so its input is
        /// read as a date-time, not a Julian date.
        /// </summary>
        internal static double JulianFromMJ([In] double k) {
            return DateUtils.Unit.DateTimeToModifiedJulianDate((TDateTime)k);
        }

        /// <summary>
        /// Reads the value as a modified Julian date and returns the matching date-time as a
        /// double.
        /// </summary>
        internal static double MJFromJulian([In] double k) {
            return (double)DateUtils.Unit.ModifiedJulianDateToDateTime(k);
        }

        #endregion

        /// <summary>
        /// Calling any static member first triggers the static constructor below, which then does
        /// all of the setup.
        /// </summary>
        public static void InitStdConvs() {
        }

        /// <summary>
        /// RunClassConstructor runs each type's static constructor at most once, in the order
        /// listed, and rethrows a failing initialiser as TypeInitializationException. Init is
        /// called last, after all five types are initialised.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ConvUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DateUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
            Init();
        }

    }
}
