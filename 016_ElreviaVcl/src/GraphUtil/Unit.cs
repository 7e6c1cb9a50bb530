/*
 * Color and drawing helpers for a VCL-style canvas and bitmap layer. Colors move between packed
 * RGB and a hue/luminance/saturation form in which all three parts run from 0 to 240.
 * ColorAdjustLuma, GetHighLightColor and GetShadowColor build on that round trip, and each
 * remembers its last input and result in per-thread fields. Other groups of methods draw arrows,
 * chevrons and check marks, fill rectangles with GDI gradients, and resize 24-bit bitmaps by box
 * averaging or bilinear blending. The rest convert between colors, "#RRGGBB" strings and the
 * 138-entry web color name table, and quicksort such tables by a chosen channel or HLS key.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.GraphUtil
{
	/// <summary>
	/// Holds only static members and two nested structs. Callers reach every helper through the
	/// class name, without creating an instance.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Packs DrawChevron's arguments so they can go by reference to DrawChevronSegment.
		/// DrawChevron changes Location between the segment calls.
		/// </summary>
		internal struct ChevronFrame
		{
			public TCanvas ACanvas;
			public TScrollDirection Direction;
			public TPoint Location;
			public int Size;
		}

		/// <summary>
		/// Carries the array, the sort key and the direction from SortColorArray into each
		/// CompareColors call, so the comparer needs only two indices.
		/// </summary>
		internal struct ColorSortFrame
		{
			public TIdentMapEntry[] ColorArray;
			public TColorArraySortType SortType;
			public bool Reverse;
		}

		/// <summary>
		/// Equals the length of WebNamedColors. The lookup loops below stop at a literal 138 rather
		/// than reading this constant, so both must change if the table grows.
		/// </summary>
		public const byte WebNamedColorsCount = (byte)138;

		/// <summary>
		/// Name/value pairs searched from the start by RGBToWebColorName (by value) and
		/// WebColorNameToColor (by name, case-insensitive). In both searches the first matching
		/// entry wins, so entry order matters if values or names repeat.
		/// </summary>
		public static readonly TIdentMapEntry[] WebNamedColors = new TIdentMapEntry[138]
		{
			new TIdentMapEntry { Value = 16448255, Name = "clWebSnow" },
			new TIdentMapEntry { Value = 15792895, Name = "clWebFloralWhite" },
			new TIdentMapEntry { Value = 16118015, Name = "clWebLavenderBlush" },
			new TIdentMapEntry { Value = 15136253, Name = "clWebOldLace" },
			new TIdentMapEntry { Value = 15794175, Name = "clWebIvory" },
			new TIdentMapEntry { Value = 14481663, Name = "clWebCornSilk" },
			new TIdentMapEntry { Value = 14480885, Name = "clWebBeige" },
			new TIdentMapEntry { Value = 14150650, Name = "clWebAntiqueWhite" },
			new TIdentMapEntry { Value = 11788021, Name = "clWebWheat" },
			new TIdentMapEntry { Value = 16775408, Name = "clWebAliceBlue" },
			new TIdentMapEntry { Value = 16775416, Name = "clWebGhostWhite" },
			new TIdentMapEntry { Value = 16443110, Name = "clWebLavender" },
			new TIdentMapEntry { Value = 15660543, Name = "clWebSeashell" },
			new TIdentMapEntry { Value = 14745599, Name = "clWebLightYellow" },
			new TIdentMapEntry { Value = 14020607, Name = "clWebPapayaWhip" },
			new TIdentMapEntry { Value = 11394815, Name = "clWebNavajoWhite" },
			new TIdentMapEntry { Value = 11920639, Name = "clWebMoccasin" },
			new TIdentMapEntry { Value = 8894686, Name = "clWebBurlywood" },
			new TIdentMapEntry { Value = 16777200, Name = "clWebAzure" },
			new TIdentMapEntry { Value = 16449525, Name = "clWebMintcream" },
			new TIdentMapEntry { Value = 15794160, Name = "clWebHoneydew" },
			new TIdentMapEntry { Value = 15134970, Name = "clWebLinen" },
			new TIdentMapEntry { Value = 13499135, Name = "clWebLemonChiffon" },
			new TIdentMapEntry { Value = 13495295, Name = "clWebBlanchedAlmond" },
			new TIdentMapEntry { Value = 12903679, Name = "clWebBisque" },
			new TIdentMapEntry { Value = 12180223, Name = "clWebPeachPuff" },
			new TIdentMapEntry { Value = 9221330, Name = "clWebTan" },
			new TIdentMapEntry { Value = 65535, Name = "clWebYellow" },
			new TIdentMapEntry { Value = 36095, Name = "clWebDarkOrange" },
			new TIdentMapEntry { Value = 255, Name = "clWebRed" },
			new TIdentMapEntry { Value = 139, Name = "clWebDarkRed" },
			new TIdentMapEntry { Value = 128, Name = "clWebMaroon" },
			new TIdentMapEntry { Value = 6053069, Name = "clWebIndianRed" },
			new TIdentMapEntry { Value = 7504122, Name = "clWebSalmon" },
			new TIdentMapEntry { Value = 5275647, Name = "clWebCoral" },
			new TIdentMapEntry { Value = 55295, Name = "clWebGold" },
			new TIdentMapEntry { Value = 4678655, Name = "clWebTomato" },
			new TIdentMapEntry { Value = 3937500, Name = "clWebCrimson" },
			new TIdentMapEntry { Value = 2763429, Name = "clWebBrown" },
			new TIdentMapEntry { Value = 1993170, Name = "clWebChocolate" },
			new TIdentMapEntry { Value = 6333684, Name = "clWebSandyBrown" },
			new TIdentMapEntry { Value = 8036607, Name = "clWebLightSalmon" },
			new TIdentMapEntry { Value = 8421616, Name = "clWebLightCoral" },
			new TIdentMapEntry { Value = 42495, Name = "clWebOrange" },
			new TIdentMapEntry { Value = 17919, Name = "clWebOrangeRed" },
			new TIdentMapEntry { Value = 2237106, Name = "clWebFirebrick" },
			new TIdentMapEntry { Value = 1262987, Name = "clWebSaddleBrown" },
			new TIdentMapEntry { Value = 2970272, Name = "clWebSienna" },
			new TIdentMapEntry { Value = 4163021, Name = "clWebPeru" },
			new TIdentMapEntry { Value = 8034025, Name = "clWebDarkSalmon" },
			new TIdentMapEntry { Value = 9408444, Name = "clWebRosyBrown" },
			new TIdentMapEntry { Value = 11200750, Name = "clWebPaleGoldenrod" },
			new TIdentMapEntry { Value = 13826810, Name = "clWebLightGoldenrodYellow" },
			new TIdentMapEntry { Value = 32896, Name = "clWebOlive" },
			new TIdentMapEntry { Value = 2263842, Name = "clWebForestGreen" },
			new TIdentMapEntry { Value = 3145645, Name = "clWebGreenYellow" },
			new TIdentMapEntry { Value = 65407, Name = "clWebChartreuse" },
			new TIdentMapEntry { Value = 9498256, Name = "clWebLightGreen" },
			new TIdentMapEntry { Value = 13959039, Name = "clWebAquamarine" },
			new TIdentMapEntry { Value = 5737262, Name = "clWebSeaGreen" },
			new TIdentMapEntry { Value = 2139610, Name = "clWebGoldenRod" },
			new TIdentMapEntry { Value = 9234160, Name = "clWebKhaki" },
			new TIdentMapEntry { Value = 2330219, Name = "clWebOliveDrab" },
			new TIdentMapEntry { Value = 32768, Name = "clWebGreen" },
			new TIdentMapEntry { Value = 3329434, Name = "clWebYellowGreen" },
			new TIdentMapEntry { Value = 64636, Name = "clWebLawnGreen" },
			new TIdentMapEntry { Value = 10025880, Name = "clWebPaleGreen" },
			new TIdentMapEntry { Value = 11193702, Name = "clWebMediumAquamarine" },
			new TIdentMapEntry { Value = 7451452, Name = "clWebMediumSeaGreen" },
			new TIdentMapEntry { Value = 755384, Name = "clWebDarkGoldenRod" },
			new TIdentMapEntry { Value = 7059389, Name = "clWebDarkKhaki" },
			new TIdentMapEntry { Value = 3107669, Name = "clWebDarkOliveGreen" },
			new TIdentMapEntry { Value = 25600, Name = "clWebDarkgreen" },
			new TIdentMapEntry { Value = 3329330, Name = "clWebLimeGreen" },
			new TIdentMapEntry { Value = 65280, Name = "clWebLime" },
			new TIdentMapEntry { Value = 8388352, Name = "clWebSpringGreen" },
			new TIdentMapEntry { Value = 10156544, Name = "clWebMediumSpringGreen" },
			new TIdentMapEntry { Value = 9419919, Name = "clWebDarkSeaGreen" },
			new TIdentMapEntry { Value = 11186720, Name = "clWebLightSeaGreen" },
			new TIdentMapEntry { Value = 15658671, Name = "clWebPaleTurquoise" },
			new TIdentMapEntry { Value = 16777184, Name = "clWebLightCyan" },
			new TIdentMapEntry { Value = 15128749, Name = "clWebLightBlue" },
			new TIdentMapEntry { Value = 16436871, Name = "clWebLightSkyBlue" },
			new TIdentMapEntry { Value = 15570276, Name = "clWebCornFlowerBlue" },
			new TIdentMapEntry { Value = 9109504, Name = "clWebDarkBlue" },
			new TIdentMapEntry { Value = 8519755, Name = "clWebIndigo" },
			new TIdentMapEntry { Value = 13422920, Name = "clWebMediumTurquoise" },
			new TIdentMapEntry { Value = 13688896, Name = "clWebTurquoise" },
			new TIdentMapEntry { Value = 16776960, Name = "clWebCyan" },
			new TIdentMapEntry { Value = 15130800, Name = "clWebPowderBlue" },
			new TIdentMapEntry { Value = 15453831, Name = "clWebSkyBlue" },
			new TIdentMapEntry { Value = 14772545, Name = "clWebRoyalBlue" },
			new TIdentMapEntry { Value = 13434880, Name = "clWebMediumBlue" },
			new TIdentMapEntry { Value = 7346457, Name = "clWebMidnightBlue" },
			new TIdentMapEntry { Value = 13749760, Name = "clWebDarkTurquoise" },
			new TIdentMapEntry { Value = 10526303, Name = "clWebCadetBlue" },
			new TIdentMapEntry { Value = 9145088, Name = "clWebDarkCyan" },
			new TIdentMapEntry { Value = 8421376, Name = "clWebTeal" },
			new TIdentMapEntry { Value = 16760576, Name = "clWebDeepskyBlue" },
			new TIdentMapEntry { Value = 16748574, Name = "clWebDodgerBlue" },
			new TIdentMapEntry { Value = 16711680, Name = "clWebBlue" },
			new TIdentMapEntry { Value = 8388608, Name = "clWebNavy" },
			new TIdentMapEntry { Value = 13828244, Name = "clWebDarkViolet" },
			new TIdentMapEntry { Value = 13382297, Name = "clWebDarkOrchid" },
			new TIdentMapEntry { Value = 16711935, Name = "clWebMagenta" },
			new TIdentMapEntry { Value = 9109643, Name = "clWebDarkMagenta" },
			new TIdentMapEntry { Value = 8721863, Name = "clWebMediumVioletRed" },
			new TIdentMapEntry { Value = 9662683, Name = "clWebPaleVioletRed" },
			new TIdentMapEntry { Value = 14822282, Name = "clWebBlueViolet" },
			new TIdentMapEntry { Value = 13850042, Name = "clWebMediumOrchid" },
			new TIdentMapEntry { Value = 14381203, Name = "clWebMediumPurple" },
			new TIdentMapEntry { Value = 8388736, Name = "clWebPurple" },
			new TIdentMapEntry { Value = 9639167, Name = "clWebDeepPink" },
			new TIdentMapEntry { Value = 12695295, Name = "clWebLightPink" },
			new TIdentMapEntry { Value = 15631086, Name = "clWebViolet" },
			new TIdentMapEntry { Value = 14053594, Name = "clWebOrchid" },
			new TIdentMapEntry { Value = 14524637, Name = "clWebPlum" },
			new TIdentMapEntry { Value = 14204888, Name = "clWebThistle" },
			new TIdentMapEntry { Value = 11823615, Name = "clWebHotPink" },
			new TIdentMapEntry { Value = 13353215, Name = "clWebPink" },
			new TIdentMapEntry { Value = 14599344, Name = "clWebLightSteelBlue" },
			new TIdentMapEntry { Value = 15624315, Name = "clWebMediumSlateBlue" },
			new TIdentMapEntry { Value = 10061943, Name = "clWebLightSlateGray" },
			new TIdentMapEntry { Value = 16777215, Name = "clWebWhite" },
			new TIdentMapEntry { Value = 13882323, Name = "clWebLightgrey" },
			new TIdentMapEntry { Value = 8421504, Name = "clWebGray" },
			new TIdentMapEntry { Value = 11829830, Name = "clWebSteelBlue" },
			new TIdentMapEntry { Value = 13458026, Name = "clWebSlateBlue" },
			new TIdentMapEntry { Value = 9470064, Name = "clWebSlateGray" },
			new TIdentMapEntry { Value = 16119285, Name = "clWebWhiteSmoke" },
			new TIdentMapEntry { Value = 12632256, Name = "clWebSilver" },
			new TIdentMapEntry { Value = 6908265, Name = "clWebDimGray" },
			new TIdentMapEntry { Value = 14804223, Name = "clWebMistyRose" },
			new TIdentMapEntry { Value = 9125192, Name = "clWebDarkSlateBlue" },
			new TIdentMapEntry { Value = 5197615, Name = "clWebDarkSlategray" },
			new TIdentMapEntry { Value = 14474460, Name = "clWebGainsboro" },
			new TIdentMapEntry { Value = 11119017, Name = "clWebDarkGray" },
			new TIdentMapEntry { Value = 0, Name = "clWebBlack" },
		};

		/// <summary>
		/// Four rows, indexed by (int)TScrollDirection, of three unit offsets each. Each offset is
		/// multiplied by Size and added to Location. For example, row 0 with Size 4 at (10,10)
		/// gives (14,10), (10,14), (14,18), a triangle with its apex on the left.
		/// </summary>
		internal static readonly TPoint[,] ArrowPoints = new TPoint[4, 3]
		{
			{
				new TPoint { X = 1, Y = 0 },
				new TPoint { X = 0, Y = 1 },
				new TPoint { X = 1, Y = 2 },
			},
			{
				new TPoint { X = 0, Y = 0 },
				new TPoint { X = 1, Y = 1 },
				new TPoint { X = 0, Y = 2 },
			},
			{
				new TPoint { X = 0, Y = 1 },
				new TPoint { X = 1, Y = 0 },
				new TPoint { X = 2, Y = 1 },
			},
			{
				new TPoint { X = 0, Y = 0 },
				new TPoint { X = 1, Y = 1 },
				new TPoint { X = 2, Y = 0 },
			},
		};

		/// <summary>
		/// CachedRGB and the three fields after it form a one-entry cache for ColorRGBToHLS.
		/// [ThreadStatic] gives each thread its own copy, starting at zero. InitializeCaches does
		/// not reset these four.
		/// </summary>
		[ThreadStatic]
		internal static uint CachedRGB;

		[ThreadStatic]
		internal static ushort CachedHue;

		[ThreadStatic]
		internal static ushort CachedLuminance;

		[ThreadStatic]
		internal static ushort CachedSaturation;

		/// <summary>
		/// With the two fields below, holds the last Luminance, Color and result of
		/// GetHighLightColor on this thread. A call repeating both inputs returns HighlightResult
		/// without conversion.
		/// </summary>
		[ThreadStatic]
		internal static int HighlightLuminance;

		[ThreadStatic]
		internal static TColor HighlightBaseColor;

		[ThreadStatic]
		internal static TColor HighlightResult;

		/// <summary>
		/// Holds the last inputs and result of GetShadowColor on this thread. The key is the
		/// caller's Color, not the resolved RGB.
		/// </summary>
		[ThreadStatic]
		internal static int ShadowLuminance;

		[ThreadStatic]
		internal static TColor ShadowBaseColor;

		[ThreadStatic]
		internal static TColor ShadowResult;

		/// <summary>
		/// Holds the last ColorAdjustLuma call on this thread. The key is the color and n only, so
		/// fScale does not affect a cache hit.
		/// </summary>
		[ThreadStatic]
		internal static int LumaBaseColor;

		[ThreadStatic]
		internal static int LumaDelta;

		[ThreadStatic]
		internal static TColor LumaResult;

		/// <summary>
		/// Indexed by (int)Direction to give the mode for GradientFill. By the Win32 constants, 0
		/// fills the rectangle horizontally and 1 vertically.
		/// </summary>
		internal static readonly uint[] GradientFillModes = new uint[2]{0u, 1u};

		/// <summary>
		/// Turns the "starts with '#'" test (index 1) into a character offset of 1, and anything
		/// else (index 0) into 0. This lets WebColorStrToColor skip the prefix when it copies hex
		/// pairs.
		/// </summary>
		internal static readonly int[] HashPrefixOffsets = new int[2]{0, 1};

		/// <summary>
		/// Runs once, on whichever thread first touches the class. Because the cache fields are
		/// [ThreadStatic], only that thread's copies are reset here. Other threads start from the
		/// default zero values.
		/// </summary>
		static Unit()
		{
			InitializeCaches();
		}

		/// <summary>
		/// Wraps every floating-point step. A NaN or infinite value becomes an OverflowException
		/// instead of flowing silently into later rounding and byte casts.
		/// </summary>
		private static double CheckFinite(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
			{
				throw new System.OverflowException();
			}
			return value;
		}

		/// <summary>
		/// Converts a packed RGB value to hue, luminance and saturation, each on a 0..240 scale.
		/// The "+ x/2" terms in the formulas round the divisions. The result is cached per thread,
		/// so the same input repeated on the same thread skips the arithmetic. Worked example, pure
		/// red (255,0,0): luminance (255*240+255)/510 = 120.5 rounds to 120, saturation 240.5
		/// rounds to 240, and hue 0.
		/// </summary>
		public static void ColorRGBToHLS(uint clrRGB, ref ushort Hue, ref ushort Luminance, ref ushort Saturation)
		{
			// Only the input is compared. A hit copies the stored outputs and leaves the cache
			// unchanged.
			if (clrRGB == CachedRGB)
			{
				Hue = CachedHue;
				Luminance = CachedLuminance;
				Saturation = CachedSaturation;
			}
			else
			{
				ushort red = Elrevia.Vcl.Windows.Unit.GetRValue(clrRGB);
				ushort green = Elrevia.Vcl.Windows.Unit.GetGValue(clrRGB);
				ushort blue = Elrevia.Vcl.Windows.Unit.GetBValue(clrRGB);
				double max = (double)Elrevia.Vcl.Math.Unit.Max(Elrevia.Vcl.Math.Unit.Max((int)red, (int)green), (int)blue);
				double min = (double)Elrevia.Vcl.Math.Unit.Min(Elrevia.Vcl.Math.Unit.Min((int)red, (int)green), (int)blue);
				// Scales the average of max and min from the 0..510 range of (max+min) to 0..240.
				// The +255 is half of 510, for rounding. This unrounded value picks the saturation
				// formula below.
				double luminance = CheckFinite(((max + min) * 240.0 + 255.0) / 510.0);
				// With all channels equal, there is no hue. Hue is fixed at 160 and saturation at
				// 0, and only luminance carries information.
				if (max == min)
				{
					Hue = 160;
					Luminance = (ushort)System.Math.Round(luminance);
					Saturation = 0;
				}
				else
				{
					double saturation;
					// Splits at the midpoint of the 0..240 luminance scale. Darker colors divide
					// by max+min and lighter ones by 510-max-min, so saturation stays within
					// 0..240. In the red example, 120.5 takes the lighter branch:
					// (61200+127.5)/255 = 240.5.
					if (luminance <= 120.0)
					{
						saturation = CheckFinite(((max - min) * 240.0 + (max + min) / 2.0) / (max + min));
					}
					else
					{
						saturation = CheckFinite(((max - min) * 240.0 + (510.0 - max - min) / 2.0) / (510.0 - max - min));
					}
					// Each delta is that channel's distance below the maximum, scaled to 0..40,
					// which is one sixth of the 240-step hue circle. The channel equal to max gets
					// 0.
					double redDelta = CheckFinite(((max - red) * 40.0 + (max - min) / 2.0) / (max - min));
					double greenDelta = CheckFinite(((max - green) * 40.0 + (max - min) / 2.0) / (max - min));
					double blueDelta = CheckFinite(((max - blue) * 40.0 + (max - min) / 2.0) / (max - min));
					double hue;
					// The dominant channel picks a sector centered at 0 (red), 80 (green) or 160
					// (blue), one third of the circle apart. The difference of the other two
					// deltas shifts the hue within that sector.
					if (red == max)
					{
						hue = CheckFinite(blueDelta - greenDelta);
					}
					else if (green == max)
					{
						hue = CheckFinite(80.0 + redDelta - blueDelta);
					}
					else
					{
						hue = CheckFinite(160.0 + greenDelta - redDelta);
					}
					// Brings a negative hue (for example red max with blue above green) back into
					// range by adding a full turn of 240.
					if (hue < 0.0)
					{
						hue = CheckFinite(hue + 240.0);
					}
					if (hue > 240.0)
					{
						hue = CheckFinite(hue - 240.0);
					}
					Hue = (ushort)System.Math.Round(hue);
					Luminance = (ushort)System.Math.Round(luminance);
					Saturation = (ushort)System.Math.Round(saturation);
				}
				// Stored after either branch, so a grey input is also served from the cache on the
				// next call.
				CachedRGB = clrRGB;
				CachedHue = Hue;
				CachedLuminance = Luminance;
				CachedSaturation = Saturation;
			}
		}

		/// <summary>
		/// Returns one channel level on the same 0..240 scale as m1 and m2. The level follows a
		/// piecewise-linear ramp around the hue circle: rising from m1 to m2 over 0..40, flat at m2
		/// to 120, falling back over 120..160, and m1 from 160 on. The hue is wrapped by one turn
		/// at most.
		/// </summary>
		internal static int HueToRGB(double m1, double m2, double hue)
		{
			if (hue < 0.0)
			{
				hue = CheckFinite(hue + 240.0);
			}
			if (hue > 240.0)
			{
				hue = CheckFinite(hue - 240.0);
			}
			double value;
			if (hue < 40.0)
			{
				// The +20 is half of the 40-step ramp width, so the division rounds instead of
				// truncating.
				value = CheckFinite(m1 + ((m2 - m1) * hue + 20.0) / 40.0);
			}
			else if (hue < 120.0)
			{
				value = m2;
			}
			else if (hue < 160.0)
			{
				value = CheckFinite(m1 + ((m2 - m1) * (160.0 - hue) + 20.0) / 40.0);
			}
			else
			{
				value = m1;
			}
			return (int)System.Math.Round(value);
		}

		/// <summary>
		/// Limits only the upper end: anything above 255 becomes 255, and other values are rounded.
		/// </summary>
		internal static int ClampToByte(double value)
		{
			if (value > 255.0)
			{
				return 255;
			}
			return (int)System.Math.Round(value);
		}

		/// <summary>
		/// Inverse of ColorRGBToHLS, using the same 0..240 scale. Worked example (0,120,240): m2 =
		/// (120*480+120)/240 = 240.5 and m1 = -0.5. Red takes hue 80, on the plateau, so 240.5
		/// rounds to 240, then (240*255+120)/240 = 255.5 is clamped to 255. Green at hue 0 gives 0,
		/// and blue at hue 160 gives 0. The result is RGB(255,0,0).
		/// </summary>
		public static uint ColorHLSToRGB(ushort Hue, ushort Luminance, ushort Saturation)
		{
			double red;
			double green;
			double blue;
			if (Saturation == 0)
			{
				// Grey case: luminance is rescaled from 0..240 to 0..255 for all three channels.
				// Luminance*255 is integer arithmetic before the floating division.
				red = CheckFinite(Luminance * 255 / 240.0);
				green = red;
				blue = red;
			}
			else
			{
				double m2;
				// m2 is the upper ramp level. Below or at mid luminance it grows with luminance;
				// above mid it moves toward full brightness. m1 mirrors it around the luminance,
				// so (m1+m2)/2 = Luminance.
				if (Luminance <= 120)
				{
					m2 = CheckFinite((Luminance * (240 + Saturation) + 120.0) / 240.0);
				}
				else
				{
					m2 = CheckFinite(Luminance + Saturation - (Luminance * Saturation + 120.0) / 240.0);
				}
				double m1 = CheckFinite(2 * Luminance - m2);
				// Red and blue sample the ramp a third of the circle (80) ahead of and behind the
				// hue, and green at the hue itself. Each level is then rescaled from 0..240 to
				// 0..255 with rounding.
				red = CheckFinite((HueToRGB(m1, m2, CheckFinite(Hue + 80.0)) * 255 + 120.0) / 240.0);
				green = CheckFinite((HueToRGB(m1, m2, Hue) * 255 + 120.0) / 240.0);
				blue = CheckFinite((HueToRGB(m1, m2, CheckFinite(Hue - 80.0)) * 255 + 120.0) / 240.0);
			}
			return Elrevia.Vcl.Windows.Unit.RGB((byte)ClampToByte(red), (byte)ClampToByte(green), (byte)ClampToByte(blue));
		}

		/// <summary>
		/// Moves a color's luminance by n on the 0..240 scale and keeps its hue and saturation. The
		/// TColor is resolved with ColorToRGB, converted to HLS, shifted, and converted back. The
		/// last color and n are cached per thread, and the cache key is the caller's TColor, not
		/// the resolved RGB.
		/// </summary>
		public static TColor ColorAdjustLuma(TColor clrRGB, int n, LongBool fScale)
		{
			TColor result;
			if ((int)clrRGB == LumaBaseColor && n == LumaDelta)
			{
				result = LumaResult;
			}
			else
			{
				ushort Hue = default(ushort);
				ushort Luminance = default(ushort);
				ushort Saturation = default(ushort);
				ColorRGBToHLS((uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(clrRGB), ref Hue, ref Luminance, ref Saturation);
				result = (TColor)(int)ColorHLSToRGB(Hue, (ushort)((int)Luminance + n), Saturation);
				LumaBaseColor = (int)clrRGB;
				LumaDelta = n;
				LumaResult = result;
			}
			return result;
		}

		/// <summary>
		/// Returns a lighter variant of Color. The default Luminance is 19. One fixed color paired
		/// with that default maps straight to a fixed result, without conversion and without
		/// updating the cache.
		/// </summary>
		public static TColor GetHighLightColor([In] TColor Color, [DefaultParameterValue(19)] int Luminance)
		{
			TColor result;
			if (Color == HighlightBaseColor && Luminance == HighlightLuminance)
			{
				result = HighlightResult;
			}
			else if (Color == (TColor)(-16777201) && Luminance == 19)
			{
				result = (TColor)(-16777196);
			}
			else
			{
				uint rgb = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color);
				ushort Hue = default(ushort);
				ushort Luminance2 = default(ushort);
				ushort Saturation = default(ushort);
				ColorRGBToHLS(rgb, ref Hue, ref Luminance2, ref Saturation);
				// Saturation up to 220 goes through ColorAdjustLuma. Above 220, the color is
				// rebuilt from its own hue and saturation with the luminance changed by Luminance,
				// as written here. In both paths the shift stays on the 0..240 luminance scale.
				result = ((Saturation <= 220u) ? ColorAdjustLuma((TColor)(int)rgb, Luminance, (LongBool)0) : ((TColor)(int)ColorHLSToRGB(Hue, (ushort)((int)Luminance2 - Luminance), Saturation)));
				// The cache keeps the caller's Color rather than the resolved rgb, matching the
				// key test at the top.
				HighlightLuminance = Luminance;
				HighlightBaseColor = Color;
				HighlightResult = result;
			}
			return result;
		}

		/// <summary>
		/// Darker counterpart of GetHighLightColor, with a default Luminance of -50. Unlike the
		/// highlight method, its fixed-color shortcut also updates the per-thread cache.
		/// </summary>
		public static TColor GetShadowColor([In] TColor Color, [DefaultParameterValue(-50)] int Luminance)
		{
			TColor result;
			if (Color == ShadowBaseColor && Luminance == ShadowLuminance)
			{
				result = ShadowResult;
			}
			else
			{
				if (Color == (TColor)(-16777201) && Luminance == -50)
				{
					result = (TColor)(-16777200);
				}
				else
				{
					uint rgb = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color);
					ushort Hue = default(ushort);
					ushort Luminance2 = default(ushort);
					ushort Saturation = default(ushort);
					ColorRGBToHLS(rgb, ref Hue, ref Luminance2, ref Saturation);
					// Saturation below 160 (strict) uses ColorAdjustLuma. Otherwise, Luminance is
					// added directly to the HLS luminance before converting back.
					result = ((Saturation < 160u) ? ColorAdjustLuma((TColor)(int)rgb, Luminance, (LongBool)0) : ((TColor)(int)ColorHLSToRGB(Hue, (ushort)((int)Luminance2 + Luminance), Saturation)));
				}
				ShadowLuminance = Luminance;
				ShadowBaseColor = Color;
				ShadowResult = result;
			}
			return result;
		}

		/// <summary>
		/// Fills a triangle from ArrowPoints in the pen's color by temporarily making the brush
		/// that color. The pen width is forced to 1 for the outline, then restored, and the brush
		/// color is restored last. A null canvas draws nothing.
		/// </summary>
		public static void DrawArrow(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
		{
			if (ACanvas != null)
			{
				TColor color = ACanvas.Brush.Color;
				ACanvas.Brush.Color = ACanvas.Pen.Color;
				TPoint[] points = new TPoint[3];
				for (int index = 0; index < 3; index++)
				{
					points[index] = Elrevia.Vcl.Types.Unit.Point(ArrowPoints[(int)Direction, index].X * Size + Location.X, ArrowPoints[(int)Direction, index].Y * Size + Location.Y);
				}
				int width = ACanvas.Pen.Width;
				ACanvas.Pen.Width = 1;
				ACanvas.Polygon(points);
				ACanvas.Pen.Width = width;
				ACanvas.Brush.Color = color;
			}
		}

		/// <summary>
		/// Builds the same three points as DrawArrow, but strokes them as an open polyline instead
		/// of filling them. The caller must supply a non-null canvas. frame is taken read-only, so
		/// the caller's Location changes are what place each stroke.
		/// </summary>
		internal static void DrawChevronSegment([In] ref ChevronFrame frame)
		{
			TPoint[] points = new TPoint[3];
			for (int index = 0; index < 3; index++)
			{
				points[index] = Elrevia.Vcl.Types.Unit.Point(ArrowPoints[(int)frame.Direction, index].X * frame.Size + frame.Location.X, ArrowPoints[(int)frame.Direction, index].Y * frame.Size + frame.Location.Y);
			}
			// Moves only the final point by one pixel diagonally. The direction depends on the
			// scroll direction, and directions not listed keep the point unchanged.
			switch (frame.Direction)
			{
				case TScrollDirection.sdUp:
				case TScrollDirection.sdLeft:
					points[2] = Elrevia.Vcl.Types.Unit.Point(points[2].X + 1, points[2].Y + 1);
					break;
				case TScrollDirection.sdRight:
					points[2] = Elrevia.Vcl.Types.Unit.Point(points[2].X - 1, points[2].Y + 1);
					break;
				case TScrollDirection.sdDown:
					points[2] = Elrevia.Vcl.Types.Unit.Point(points[2].X + 1, points[2].Y - 1);
					break;
			}
			frame.ACanvas.Polyline(points);
		}

		/// <summary>
		/// Draws a double chevron from four strokes of DrawChevronSegment along the arrow's axis.
		/// Each pair of strokes is one pixel apart, and the pairs are three pixels apart. Example:
		/// up, Location.Y = 20, Size = 3 gives strokes at Y = 17, 18, 21 and 22. The pen width is
		/// set to 1 during drawing and restored afterwards. A null canvas draws nothing.
		/// </summary>
		public static void DrawChevron(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
		{
			ChevronFrame frame;
			frame.Size = Size;
			frame.Location = Location;
			frame.Direction = Direction;
			frame.ACanvas = ACanvas;
			if (frame.ACanvas != null)
			{
				int width = frame.ACanvas.Pen.Width;
				frame.ACanvas.Pen.Width = 1;
				switch (frame.Direction)
				{
					case TScrollDirection.sdUp:
					case TScrollDirection.sdDown:
						// Starts one Size before Location on the axis, so the four strokes lie on
						// both sides of the given point. The later offsets add up from there.
						frame.Location.Y = frame.Location.Y - frame.Size;
						DrawChevronSegment(ref frame);
						frame.Location.Y = frame.Location.Y + 1;
						DrawChevronSegment(ref frame);
						frame.Location.Y = frame.Location.Y + 3;
						DrawChevronSegment(ref frame);
						frame.Location.Y = frame.Location.Y + 1;
						DrawChevronSegment(ref frame);
						break;
					case TScrollDirection.sdLeft:
					case TScrollDirection.sdRight:
						frame.Location.X = frame.Location.X - frame.Size;
						DrawChevronSegment(ref frame);
						frame.Location.X = frame.Location.X + 1;
						DrawChevronSegment(ref frame);
						frame.Location.X = frame.Location.X + 3;
						DrawChevronSegment(ref frame);
						frame.Location.X = frame.Location.X + 1;
						DrawChevronSegment(ref frame);
						break;
				}
				frame.ACanvas.Pen.Width = width;
			}
		}

		/// <summary>
		/// Draws a check mark whose short arm spans Size and whose long arm climbs to X + 3*Size
		/// (Size&lt;&lt;1 plus Size). Example, Location (10,10), Size 2: the points are (10,10),
		/// (12,12), (16,8), (16,7), (12,11), (9,8). Returning through the second row doubles the
		/// stroke thickness.
		/// </summary>
		public static void DrawCheck(TCanvas ACanvas, TPoint Location, int Size, [DefaultParameterValue(true)] bool Shadow)
		{
			if (ACanvas != null)
			{
				// The TPenRecall is freed in the finally block, so its Free runs even if a
				// Polyline call throws.
				TPenRecall penRecall = new TPenRecall(ACanvas.Pen);
				try
				{
					ACanvas.Pen.Width = 1;
					ACanvas.Polyline(new TPoint[6]
					{
						Elrevia.Vcl.Types.Unit.Point(Location.X, Location.Y),
						Elrevia.Vcl.Types.Unit.Point(Location.X + Size, Location.Y + Size),
						Elrevia.Vcl.Types.Unit.Point(Location.X + (Size << 1) + Size, Location.Y - Size),
						Elrevia.Vcl.Types.Unit.Point(Location.X + (Size << 1) + Size, Location.Y - Size - 1),
						Elrevia.Vcl.Types.Unit.Point(Location.X + Size, Location.Y + Size - 1),
						Elrevia.Vcl.Types.Unit.Point(Location.X - 1, Location.Y - 2)
					});
					// The optional second polyline traces one pixel outside the check's lower and
					// left edges, drawn in a fixed pen color.
					if (Shadow)
					{
						ACanvas.Pen.Color = (TColor)16777215;
						ACanvas.Polyline(new TPoint[7]
						{
							Elrevia.Vcl.Types.Unit.Point(Location.X - 1, Location.Y - 1),
							Elrevia.Vcl.Types.Unit.Point(Location.X - 1, Location.Y),
							Elrevia.Vcl.Types.Unit.Point(Location.X, Location.Y + 1),
							Elrevia.Vcl.Types.Unit.Point(Location.X + Size, Location.Y + Size + 1),
							Elrevia.Vcl.Types.Unit.Point(Location.X + (Size << 1) + Size + 1, Location.Y - Size),
							Elrevia.Vcl.Types.Unit.Point(Location.X + (Size << 1) + Size + 1, Location.Y - Size - 1),
							Elrevia.Vcl.Types.Unit.Point(Location.X + (Size << 1) + Size + 1, Location.Y - Size - 2)
						});
					}
				}
				finally
				{
					penRecall.Free();
				}
			}
		}

		/// <summary>
		/// Fills ARect with a two-color gradient through GDI GradientFill. One vertex goes at the
		/// top-left corner with the start color and one at the bottom-right with the end color.
		/// Both colors are resolved with ColorToRGB first. ACanvas must be non-null, because its
		/// Handle is read without a check.
		/// </summary>
		public static void GradientFillCanvas([In] TCanvas ACanvas, [In] TColor AStartColor, [In] TColor AEndColor, [In] TRect ARect, [In] TGradientDirection Direction)
		{
			uint startRGB = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(AStartColor);
			uint endRGB = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(AEndColor);
			_TRIVERTEX[] vertices = new _TRIVERTEX[2];
			vertices[0].x = ARect.Left;
			vertices[0].y = ARect.Top;
			// GradientFill expects 16-bit channel values, so each byte is shifted into the high byte.
			vertices[0].Red = (ushort)(Elrevia.Vcl.Windows.Unit.GetRValue(startRGB) << 8);
			vertices[0].Blue = (ushort)(Elrevia.Vcl.Windows.Unit.GetBValue(startRGB) << 8);
			vertices[0].Green = (ushort)(Elrevia.Vcl.Windows.Unit.GetGValue(startRGB) << 8);
			vertices[0].Alpha = 0;
			vertices[1].x = ARect.Right;
			vertices[1].y = ARect.Bottom;
			vertices[1].Red = (ushort)(Elrevia.Vcl.Windows.Unit.GetRValue(endRGB) << 8);
			vertices[1].Blue = (ushort)(Elrevia.Vcl.Windows.Unit.GetBValue(endRGB) << 8);
			vertices[1].Green = (ushort)(Elrevia.Vcl.Windows.Unit.GetGValue(endRGB) << 8);
			vertices[1].Alpha = 0;
			// A single rectangle that references vertex 0 as its upper-left corner and vertex 1 as
			// its lower-right corner. The counts 2 and 1 passed below must match these arrays.
			_GRADIENT_RECT gradientRect;
			gradientRect.UpperLeft = 0u;
			gradientRect.LowerRight = 1u;
			uint handle = ACanvas.Handle;
			Elrevia.Vcl.Windows.Unit.GradientFill(handle, vertices, 2u, ref gradientRect, 1u, GradientFillModes[(int)Direction]);
		}

		/// <summary>
		/// Downscales by box averaging. Each target pixel averages the source block from
		/// Round(i/scale) to Round((i+1)/scale)-1 in each axis. Example, scale 0.5, target column
		/// 3: source columns 6..7, and likewise for rows, so four pixels are averaged. Both bitmaps
		/// must be 24-bit (3 bytes per pixel, blue first), which ScaleImage ensures.
		/// </summary>
		internal static void ShrinkImage([In] Elrevia.Vcl.Graphics.TBitmap source, [In] Elrevia.Vcl.Graphics.TBitmap target, double scale)
		{
			int width = target.Width;
			int height = target.Height;
			// Lazily filled cache of source scanline pointers, indexed by source row. Zero means
			// the row has not been fetched yet, so each row is fetched once however many target
			// pixels read it.
			nint[] sourceLines = new nint[System.Math.Max(0, source.Height)];
			for (int row = 0; row < height; row++)
			{
				int firstRow = (int)System.Math.Round(row / scale);
				int lastRow = (int)System.Math.Round((row + 1) / scale) - 1;
				// Rounding can push the block one row past the source edge, so the last row is
				// clamped to source.Height - 1. Columns are clamped the same way further down.
				if (lastRow >= source.Height)
				{
					lastRow = source.Height - 1;
				}
				nint targetLine = target[row];
				for (int column = 0; column < width; column++)
				{
					int firstColumn = (int)System.Math.Round(column / scale);
					int lastColumn = (int)System.Math.Round((column + 1) / scale) - 1;
					int blue = 0;
					int green = 0;
					int red = 0;
					int count = 0;
					if (lastColumn >= source.Width)
					{
						lastColumn = source.Width - 1;
					}
					for (int sourceRow = firstRow; sourceRow <= lastRow; sourceRow++)
					{
						if (sourceLines[sourceRow] == (nint)System.IntPtr.Zero)
						{
							sourceLines[sourceRow] = source[sourceRow];
						}
						nint sourceLine = sourceLines[sourceRow];
						for (int sourceColumn = firstColumn; sourceColumn <= lastColumn; sourceColumn++)
						{
							int offset = sourceColumn * 3;
							blue += Marshal.ReadByte(sourceLine, offset);
							green += Marshal.ReadByte(sourceLine, offset + 1);
							red += Marshal.ReadByte(sourceLine, offset + 2);
							count++;
						}
					}
					int targetOffset = column * 3;
					// Each sum is divided by the number of pixels read and rounded. The bytes are
					// written back in blue, green, red order, matching how they were read.
					Marshal.WriteByte(targetLine, targetOffset, (byte)System.Math.Round((double)blue / (double)count));
					Marshal.WriteByte(targetLine, targetOffset + 1, (byte)System.Math.Round((double)green / (double)count));
					Marshal.WriteByte(targetLine, targetOffset + 2, (byte)System.Math.Round((double)red / (double)count));
				}
			}
		}

		/// <summary>
		/// Upscales by bilinear blending of the 2x2 source pixels around each target position. The
		/// scale argument is replaced by the width ratio, and that single ratio maps both rows and
		/// columns. Because the base pixel is Round(position), a fractional part of .5 or more
		/// leaves a negative weight, which is clamped to 0. For example, 2.7 uses row 3 alone,
		/// while 2.3 mixes row 2 at 0.7 with row 3 at 0.3.
		/// </summary>
		internal static void EnlargeImage([In] Elrevia.Vcl.Graphics.TBitmap source, [In] Elrevia.Vcl.Graphics.TBitmap target, double scale)
		{
			int width = target.Width;
			int height = target.Height;
			double[] columnWeights = new double[2];
			double[] rowWeights = new double[2];
			scale = CheckFinite((double)target.Width / (double)source.Width);
			nint[] sourceLines = new nint[System.Math.Max(0, source.Height)];
			for (int row = 0; row < height; row++)
			{
				double position = CheckFinite(row / scale);
				int top = (int)System.Math.Round(position);
				rowWeights[1] = CheckFinite(position - top);
				if (rowWeights[1] < 0.0)
				{
					rowWeights[1] = 0.0;
				}
				rowWeights[0] = CheckFinite(1.0 - rowWeights[1]);
				nint targetLine = target[row];
				for (int column = 0; column < width; column++)
				{
					position = CheckFinite(column / scale);
					int left = (int)System.Math.Round(position);
					columnWeights[1] = CheckFinite(position - left);
					if (columnWeights[1] < 0.0)
					{
						columnWeights[1] = 0.0;
					}
					columnWeights[0] = CheckFinite(1.0 - columnWeights[1]);
					double blue = 0.0;
					double green = 0.0;
					double red = 0.0;
					for (int rowStep = 0; rowStep < 2; rowStep++)
					{
						int sourceRow = top + rowStep;
						// Clamping at the far edge makes the second tap read the last row again
						// instead of running past the bitmap.
						if (sourceRow >= source.Height)
						{
							sourceRow = source.Height - 1;
						}
						if (sourceLines[sourceRow] == (nint)System.IntPtr.Zero)
						{
							sourceLines[sourceRow] = source[sourceRow];
						}
						nint sourceLine = sourceLines[sourceRow];
						for (int columnStep = 0; columnStep < 2; columnStep++)
						{
							int sourceColumn = left + columnStep;
							if (sourceColumn >= source.Width)
							{
								sourceColumn = source.Width - 1;
							}
							int offset = sourceColumn * 3;
							// The four weights are nonnegative and sum to 1, so each blended
							// channel stays within 0..255 before the byte cast.
							double weight = CheckFinite(columnWeights[columnStep] * rowWeights[rowStep]);
							blue = CheckFinite(blue + Marshal.ReadByte(sourceLine, offset) * weight);
							green = CheckFinite(green + Marshal.ReadByte(sourceLine, offset + 1) * weight);
							red = CheckFinite(red + Marshal.ReadByte(sourceLine, offset + 2) * weight);
						}
					}
					int targetOffset = column * 3;
					Marshal.WriteByte(targetLine, targetOffset, (byte)System.Math.Round(blue));
					Marshal.WriteByte(targetLine, targetOffset + 1, (byte)System.Math.Round(green));
					Marshal.WriteByte(targetLine, targetOffset + 2, (byte)System.Math.Round(red));
				}
			}
		}

		/// <summary>
		/// Resizes SourceBitmap into ResizedBitmap by ScaleAmount, with both dimensions rounded.
		/// For example, 100x60 at 0.5 becomes 50x30. Both bitmaps are switched to 24-bit before the
		/// pixel pass, because the shrink and enlarge routines address 3 bytes per pixel. The
		/// target is first cleared with a fixed brush color. A target width smaller than the source
		/// width selects box averaging, and an equal or larger width selects bilinear enlargement.
		/// </summary>
		public static void ScaleImage([In] Elrevia.Vcl.Graphics.TBitmap SourceBitmap, [In] Elrevia.Vcl.Graphics.TBitmap ResizedBitmap, [In] double ScaleAmount)
		{
			int width = (int)System.Math.Round((double)SourceBitmap.Width * ScaleAmount);
			int height = (int)System.Math.Round((double)SourceBitmap.Height * ScaleAmount);
			SourceBitmap.PixelFormat = TPixelFormat.pf24bit;
			ResizedBitmap.Width = width;
			ResizedBitmap.Height = height;
			ResizedBitmap.Canvas.Brush.Color = (TColor)536870911;
			ResizedBitmap.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, width, height));
			ResizedBitmap.PixelFormat = TPixelFormat.pf24bit;
			if (ResizedBitmap.Width < SourceBitmap.Width)
			{
				ShrinkImage(SourceBitmap, ResizedBitmap, ScaleAmount);
			}
			else
			{
				EnlargeImage(SourceBitmap, ResizedBitmap, ScaleAmount);
			}
		}

		/// <summary>
		/// Formats the resolved color as "#" followed by three two-digit hex channels in red,
		/// green, blue order, uppercased. A channel of 255 becomes "FF".
		/// </summary>
		public static string ColorToWebColorStr(TColor Color)
		{
			int rgb = Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color);
			return Elrevia.Vcl.Units.SysUtils.UpperCase(Elrevia.Vcl.Units.SysUtils.Format("#%.2x%.2x%.2x", new object[3]
			{
				Elrevia.Vcl.Windows.Unit.GetRValue((uint)rgb),
				Elrevia.Vcl.Windows.Unit.GetGValue((uint)rgb),
				Elrevia.Vcl.Windows.Unit.GetBValue((uint)rgb)
			}));
		}

		public static string ColorToWebColorName(TColor Color)
		{
			// Resolves the TColor first, so system-style colors are matched by their current RGB
			// value.
			return RGBToWebColorName(Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
		}

		/// <summary>
		/// Rewrites the channels as "$" plus six hex digits and parses them back. The "$" makes
		/// StrToInt read them as hexadecimal. The channel from GetRValue ends up in the top byte:
		/// R=0x11, G=0x22, B=0x33 gives 0x112233.
		/// </summary>
		public static int WebColorToRGB(int WebColor)
		{
			return Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Format("$%.2x%.2x%.2x", new object[3]
			{
				Elrevia.Vcl.Windows.Unit.GetRValue((uint)WebColor),
				Elrevia.Vcl.Windows.Unit.GetGValue((uint)WebColor),
				Elrevia.Vcl.Windows.Unit.GetBValue((uint)WebColor)
			}));
		}

		/// <summary>
		/// Same output as ColorToWebColorStr, but takes an already packed value and skips
		/// ColorToRGB.
		/// </summary>
		public static string RGBToWebColorStr(int RGB)
		{
			return Elrevia.Vcl.Units.SysUtils.UpperCase(Elrevia.Vcl.Units.SysUtils.Format("#%.2x%.2x%.2x", new object[3]
			{
				Elrevia.Vcl.Windows.Unit.GetRValue((uint)RGB),
				Elrevia.Vcl.Windows.Unit.GetGValue((uint)RGB),
				Elrevia.Vcl.Windows.Unit.GetBValue((uint)RGB)
			}));
		}

		/// <summary>
		/// Returns the table name whose Value equals RGB exactly. Otherwise it returns the fallback
		/// hex string built here, which formats the blue, green and red channels in that order. The
		/// scan stops at the first match.
		/// </summary>
		public static string RGBToWebColorName(int RGB)
		{
			string text = Elrevia.Vcl.Units.SysUtils.UpperCase(Elrevia.Vcl.Units.SysUtils.Format("#%.2x%.2x%.2x", new object[3]
			{
				Elrevia.Vcl.Windows.Unit.GetBValue((uint)RGB),
				Elrevia.Vcl.Windows.Unit.GetGValue((uint)RGB),
				Elrevia.Vcl.Windows.Unit.GetRValue((uint)RGB)
			}));
			int num = 0;
			do
			{
				if (RGB == WebNamedColors[num].Value)
				{
					text = WebNamedColors[num].Name;
					break;
				}
				num++;
			}
			while (num != 138);
			return text;
		}

		/// <summary>
		/// Case-insensitive lookup of a table name, via CompareText. If no entry matches after all
		/// 138, it throws System.Exception with the SInvalidColorString resource text.
		/// </summary>
		public static TColor WebColorNameToColor(string WebColorName)
		{
			int num = 0;
			do
			{
				if (Elrevia.Vcl.Units.SysUtils.CompareText(WebColorName, WebNamedColors[num].Name) == 0)
				{
					return (TColor)WebNamedColors[num].Value;
				}
				num++;
			}
			while (num != 138);
			throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidColorString"));
		}

		/// <summary>
		/// Parses six hex digits, with or without a leading '#', into a TColor. Example "#1A2B3C":
		/// the offset is 1, so the two-character copies start at positions 2, 4 and 6 and give
		/// RGB(0x1A, 0x2B, 0x3C). For "1A2B3C" they start at 1, 3 and 5. A null or wrong-length
		/// string throws, as does any character outside '#', 0-9, A-F and a-f.
		/// </summary>
		public static TColor WebColorStrToColor(string WebColor)
		{
			int length = (WebColor != null) ? WebColor.Length : 0;
			if (length < 6 || length > 7)
			{
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidColorString"));
			}
			for (int index = 0; index < length; index++)
			{
				char character = WebColor[index];
				if (character != '#' && (character < '0' || (character > '9' && (character < 'A' || (character > 'F' && (character < 'a' || character > 'f'))))))
				{
					throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidColorString"));
				}
			}
			// Pos returning 1 marks a '#' at the first position, and the copies below count
			// positions from 1. The offset therefore moves every copy past the prefix.
			int offset = HashPrefixOffsets[(Elrevia.Delphi.Units.System.Pos("#", WebColor) == 1) ? 1 : 0];
			return (TColor)(int)Elrevia.Vcl.Windows.Unit.RGB((byte)Elrevia.Vcl.Units.SysUtils.StrToInt("$" + Elrevia.Delphi.Units.System.Copy(WebColor, 1 + offset, 2)), (byte)Elrevia.Vcl.Units.SysUtils.StrToInt("$" + Elrevia.Delphi.Units.System.Copy(WebColor, 3 + offset, 2)), (byte)Elrevia.Vcl.Units.SysUtils.StrToInt("$" + Elrevia.Delphi.Units.System.Copy(WebColor, 5 + offset, 2)));
		}

		/// <summary>
		/// Returns a negative, zero or positive value comparing the entries at two indices by the
		/// chosen key. For the HLS keys, Reverse swaps which entry fills which variable. For the
		/// channel keys, the non-reverse case puts the first entry in the "2" variables. Either
		/// way, the non-reverse result is first minus second (ascending) and the reverse result is
		/// second minus first. A SortType outside the listed cases yields 0.
		/// </summary>
		internal static int CompareColors([In] ref ColorSortFrame frame, int first, int second)
		{
			int result = 0;
			ushort Hue = default(ushort);
			ushort Luminance = default(ushort);
			ushort Saturation = default(ushort);
			ushort Hue2 = default(ushort);
			ushort Luminance2 = default(ushort);
			ushort Saturation2 = default(ushort);
			ushort red = default(ushort);
			ushort green = default(ushort);
			ushort blue = default(ushort);
			ushort red2 = default(ushort);
			ushort green2 = default(ushort);
			ushort blue2 = default(ushort);
			switch (frame.SortType)
			{
				case TColorArraySortType.stHue:
				case TColorArraySortType.stSaturation:
				case TColorArraySortType.stLuminance:
					if (frame.Reverse)
					{
						// Each ColorRGBToHLS call here overwrites the per-thread HLS cache, so
						// sorting replaces whatever value was cached before.
						ColorRGBToHLS((uint)frame.ColorArray[first].Value, ref Hue2, ref Luminance2, ref Saturation2);
						ColorRGBToHLS((uint)frame.ColorArray[second].Value, ref Hue, ref Luminance, ref Saturation);
					}
					else
					{
						ColorRGBToHLS((uint)frame.ColorArray[first].Value, ref Hue, ref Luminance, ref Saturation);
						ColorRGBToHLS((uint)frame.ColorArray[second].Value, ref Hue2, ref Luminance2, ref Saturation2);
					}
					switch (frame.SortType)
					{
						case TColorArraySortType.stHue:
							result = Hue - Hue2;
							break;
						case TColorArraySortType.stSaturation:
							result = Saturation - Saturation2;
							break;
						case TColorArraySortType.stLuminance:
							result = Luminance - Luminance2;
							break;
					}
					break;
				default:
					if (frame.Reverse)
					{
						red = Elrevia.Vcl.Windows.Unit.GetRValue((uint)frame.ColorArray[first].Value);
						green = Elrevia.Vcl.Windows.Unit.GetGValue((uint)frame.ColorArray[first].Value);
						blue = Elrevia.Vcl.Windows.Unit.GetBValue((uint)frame.ColorArray[first].Value);
						red2 = Elrevia.Vcl.Windows.Unit.GetRValue((uint)frame.ColorArray[second].Value);
						green2 = Elrevia.Vcl.Windows.Unit.GetGValue((uint)frame.ColorArray[second].Value);
						blue2 = Elrevia.Vcl.Windows.Unit.GetBValue((uint)frame.ColorArray[second].Value);
					}
					else
					{
						red2 = Elrevia.Vcl.Windows.Unit.GetRValue((uint)frame.ColorArray[first].Value);
						green2 = Elrevia.Vcl.Windows.Unit.GetGValue((uint)frame.ColorArray[first].Value);
						blue2 = Elrevia.Vcl.Windows.Unit.GetBValue((uint)frame.ColorArray[first].Value);
						red = Elrevia.Vcl.Windows.Unit.GetRValue((uint)frame.ColorArray[second].Value);
						green = Elrevia.Vcl.Windows.Unit.GetGValue((uint)frame.ColorArray[second].Value);
						blue = Elrevia.Vcl.Windows.Unit.GetBValue((uint)frame.ColorArray[second].Value);
					}
					switch (frame.SortType)
					{
						case TColorArraySortType.stRed:
							result = red2 - red;
							break;
						case TColorArraySortType.stGreen:
							result = green2 - green;
							break;
						case TColorArraySortType.stBlue:
							result = blue2 - blue;
							break;
						case TColorArraySortType.stCombo:
							// Compares the sum of the three channels, so colors with equal sums
							// compare as equal even when the individual channels differ.
							result = red2 + green2 + blue2 - (red + green + blue);
							break;
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// Sorts ColorArray[L..R] (both ends inclusive) in place with a Hoare-style quicksort. It
		/// recurses into the left part and loops on the right part instead of recursing twice. The
		/// comparer works on indices rather than copied values, so the pivot index has to follow
		/// the pivot entry whenever a swap moves it. With L == R, a single self-swap runs and the
		/// loop ends.
		/// </summary>
		public static void SortColorArray(TIdentMapEntry[] ColorArray, int L, int R, TColorArraySortType SortType, [DefaultParameterValue(false)] bool Reverse)
		{
			ColorSortFrame frame;
			frame.Reverse = Reverse;
			frame.SortType = SortType;
			frame.ColorArray = ColorArray;
			int left;
			do
			{
				left = L;
				int right = R;
				// The unsigned shift gives the midpoint without a negative result even if L + R
				// exceeds int.MaxValue.
				int pivot = (L + R) >>> 1;
				do
				{
					while (CompareColors(ref frame, left, pivot) < 0)
					{
						left++;
					}
					while (CompareColors(ref frame, right, pivot) > 0)
					{
						right--;
					}
					if (left <= right)
					{
						TIdentMapEntry entry = frame.ColorArray[left];
						frame.ColorArray[left] = frame.ColorArray[right];
						frame.ColorArray[right] = entry;
						// After a swap, the pivot entry sits at the other index. Without this
						// update, later comparisons would measure against whatever entry moved
						// into the old slot.
						if (pivot == left)
						{
							pivot = right;
						}
						else if (pivot == right)
						{
							pivot = left;
						}
						left++;
						right--;
					}
				}
				while (left <= right);
				// Only the left part recurses. Setting L to left then lets the outer loop sort the
				// right part, which keeps recursion depth down on that side.
				if (L < right)
				{
					SortColorArray(frame.ColorArray, L, right, frame.SortType, frame.Reverse);
				}
				L = left;
			}
			while (left < R);
		}

		/// <summary>
		/// Zeroes the highlight, shadow and luma caches of the calling thread only, because those
		/// fields are [ThreadStatic]. The four HLS cache fields are not touched.
		/// </summary>
		public static void InitializeCaches()
		{
			HighlightLuminance = 0;
			HighlightBaseColor = (TColor)0;
			HighlightResult = (TColor)0;
			ShadowLuminance = 0;
			ShadowBaseColor = (TColor)0;
			ShadowResult = (TColor)0;
			LumaBaseColor = 0;
			LumaDelta = 0;
			LumaResult = (TColor)0;
		}
	}
}
