/*
 * Sets up several library modules, each held in a static class named Unit. Every Unit's static
 * constructor forces the static constructors of the modules it depends on to run, in the order
 * listed, and then calls its own hook method. The Masks module turns wildcard masks into
 * regular-expression text. The Registry module holds helpers for key paths and data-type codes.
 * VarConv registers TConvert as a custom variant type and converts values to it. Complex forwards
 * each call to the matching TComplex member.
 */
namespace Elrevia.Vcl.IniFiles
{
	public class Unit
	{
		/// <summary>
		/// Position 0 holds "0" and position 1 holds "1".
		/// </summary>
		static internal readonly string[] BoolValues = new string[] { "0","1" };
		/// <summary>
		/// Forcing the dependency constructors here means their static state is set up before this
		/// module's hook runs, whichever module the program touches first.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			// The hook is empty, so for this module the forced initialization is the only work.
			ajk();
		}
		public static void ajk()
		{
		}
	}
}
namespace Elrevia.Vcl.Masks
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			ajl();
		}
		/// <summary>
		/// Loads the resource format string for an invalid mask, puts the offending mask into it,
		/// and throws EMaskException, so this method never returns normally.
		/// </summary>
		static internal void RaiseInvalidMask([System.Runtime.InteropServices.In] string mask)
		{
			string str = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidMask");
			object[] arr = new object[] { mask };
			throw new EMaskException(Elrevia.Vcl.Units.SysUtils.Format(str, arr));
		}
		/// <summary>
		/// Used for '[', '!' and '-', which each need at least one more character after them. If
		/// index is the last zero-based position (length - 1), the mask is rejected; otherwise the
		/// method does nothing.
		/// </summary>
		static internal void CheckMaskEnd(int index, int length, [System.Runtime.InteropServices.In] string mask)
		{
			if (index == (length - 1))
				Elrevia.Vcl.Masks.Unit.RaiseInvalidMask(mask);
		}
		/// <summary>
		/// Walks the mask with j as the zero-based start of the pending literal run and i as the
		/// next special character. For "a*.t?t": '*' is found at i=1, so "a" is escaped and ".*"
		/// appended, then j=2. '?' is found at i=4, so "\.t" and "." are appended, then j=5. No
		/// special character remains, so the tail "t" is escaped after the loop, giving "a.*\.t.t".
		/// </summary>
		static internal string MaskToRegex([System.Runtime.InteropServices.In] string c)
		{
			string str = "";
			int i;
			int j = 0;
			// A null mask is treated as empty, so the loop never runs and "" is returned.
			int len = (c == null) ? 0 : c.Length;
			while (j < len)
			{
				// FindDelimiter takes and returns 1-based positions, so the search starts at j + 1
				// and the result is shifted down by one. A result before j ends the scan and
				// leaves the rest to the tail step after the loop.
				i = Elrevia.Vcl.StrUtils.Unit.FindDelimiter("*?[", c, j + 1) - 1;
				if (i < j)
					break;
				// Text between wildcards is passed through Regex.Escape so characters like '.'
				// match literally.
				if (i > j)
					str += System.Text.RegularExpressions.Regex.Escape(Elrevia.Delphi.Units.System.Copy(c, j + 1, i - j));
				// c[i + 1 - 1] is simply c[i], the special character that was found.
				switch (c[i + 1 - 1])
				{
					case '?':
					{
						str += ".";
						break;
					}
					case '*':
					{
						str += ".*";
						break;
					}
					case '[':
					{
						// A '[' at the end of the mask is rejected before c[i + 1] is read.
						Elrevia.Vcl.Masks.Unit.CheckMaskEnd(i, len, c);
						// "[!" becomes a negated class "[^". i then steps over the '!' and is
						// checked again, so "[!" cannot end the mask either.
						if ((c[(i + 2) - 1]) == '!')
						{
							str += "[^";
							i += 1;
							Elrevia.Vcl.Masks.Unit.CheckMaskEnd(i, len, c);
						}
						else
							str += "[";
						// j now marks the first character inside the class, and the loop runs
						// until c[i] is the closing ']'. For "[a-c]": '-' is found at i=2, so "a"
						// and "-" are appended and j becomes 3. Then ']' is found at i=4, "c" is
						// appended, and the class is closed with "]".
						j = i + 1;
						while (c[(i + 1) - 1] != ']')
						{
							i = Elrevia.Vcl.StrUtils.Unit.FindDelimiter("]-", c, j + 1) - 1;
							// A shifted result below zero means no ']' or '-' remains, so the
							// bracket is unclosed and the mask is rejected.
							if (i < 0)
								Elrevia.Vcl.Masks.Unit.RaiseInvalidMask(c);
							str += System.Text.RegularExpressions.Regex.Escape(Elrevia.Delphi.Units.System.Copy(c, j + 1, i - j));
							// A range dash is copied unescaped so the regex keeps it as a range.
							// It must not be the last character, and j moves past it.
							if ((c[(i + 1) - 1]) == '-')
							{
								Elrevia.Vcl.Masks.Unit.CheckMaskEnd(i, len, c);
								str += "-";
								j = i + 1;
							}
						}
						str += "]";
						break;
					}
				}
				// Past a wildcard or a closed class, the next literal run begins one place after
				// i.
				j = i + 1;
			}
			// Literal text after the last special character is escaped and appended here.
			if (j < len)
				str += System.Text.RegularExpressions.Regex.Escape(Elrevia.Delphi.Units.System.Copy(c, j + 1, len - j));
			return str;
		}
		/// <summary>
		/// Each call builds a new TMask from the mask and tests the filename against it. Nothing is
		/// cached, so repeated calls with the same mask parse it again.
		/// </summary>
		public static bool MatchesMask([System.Runtime.InteropServices.In] string Filename, [System.Runtime.InteropServices.In] string Mask)
		{
			TMask objMask = new TMask(Mask);
			return objMask.Matches(Filename);
		}
		public static void ajl()
		{
		}
	}
}
namespace Elrevia.Vcl.Registry
{
	public class Unit
	{
		/// <summary>
		/// Same two entries as the IniFiles table: position 0 is "0", position 1 is "1".
		/// </summary>
		static internal readonly string[] BoolValues = new string[] { "0","1" };
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			// The IniFiles module is among the dependencies, so its static constructor runs before
			// the Registry hook.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			ajn();
		}
		/// <summary>
		/// Formats the resource message with the type name and throws the exception built by
		/// ERegistryException.CreateFmt.
		/// </summary>
		static internal void RaiseInvalidRegType([System.Runtime.InteropServices.In] string typeName)
		{
			ERegistryException.na ena = ERegistryException.na.Instance;
			string str = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidRegType");
			object[] arr = new object[] { typeName };
			throw ERegistryException.CreateFmt(ena, str, arr);
		}
		static internal bool IsRelativeKey([System.Runtime.InteropServices.In] string key)
		{
			// A key counts as absolute only when it is non-empty and starts with a backslash. An
			// empty key, or any key without a leading backslash such as "Software", is reported as
			// relative.
			return ((Elrevia.Delphi.Units.System.CompareStr(key, "") != 0) && (key[0] == '\\')) ? false : true;
		}
		/// <summary>
		/// Turns the enum into its numeric code: rdString 1, rdExpandString 2, rdBinary 3,
		/// rdInteger 4. Any other value, rdUnknown included, gives 0.
		/// </summary>
		static internal int DataTypeToRegData(TRegDataType value)
		{
			switch (value)
			{
				case TRegDataType.rdString:
					return 1;
				case TRegDataType.rdExpandString:
					return 2;
				case TRegDataType.rdInteger:
					return 4;
				case TRegDataType.rdBinary:
					return 3;
			}
			return 0;
		}
		/// <summary>
		/// The reverse of DataTypeToRegData for codes 1 to 4. Any other code, 0 included, maps to
		/// rdUnknown, so a round trip keeps only the four listed kinds.
		/// </summary>
		static internal TRegDataType RegDataToDataType([System.Runtime.InteropServices.In] int value)
		{
			if (value == 1) return TRegDataType.rdString;
			if (value == 2) return TRegDataType.rdExpandString;
			if (value == 4) return TRegDataType.rdInteger;
			if (value == 3) return TRegDataType.rdBinary;
			return TRegDataType.rdUnknown;
		}
		public static void ajn()
		{
		}
	}
}
namespace Elrevia.Vcl.Convert
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ConvUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdConvs.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			ajp();
		}
		public static void ajp()
		{
		}
	}
}
namespace Elrevia.Vcl.VarConv
{
	public class Unit
	{
		/// <summary>
		/// Holds the code returned when TConvert is registered as a custom variant type. It is set
		/// in ajq, which the static constructor calls, so it is set before any member of this class
		/// is used.
		/// </summary>
		static internal int ConvertVarType;
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ConvUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Convert.Unit).TypeHandle);
			ajq();
		}
		[return: Elrevia.Vcl.Variant]
		public static object VarConvertCreate([System.Runtime.InteropServices.In] double AValue, [System.Runtime.InteropServices.In] [Elrevia.Vcl.ConvUtils.TConvType] ushort AType)
		{
			// Both overloads build the value through TConvert.From, one from a number and unit
			// type and one from a string.
			return Elrevia.Vcl.Convert.TConvert.From(AValue, AType);
		}
		[return: Elrevia.Vcl.Variant]
		public static object VarConvertCreate([System.Runtime.InteropServices.In] string AValue)
		{
			return Elrevia.Vcl.Convert.TConvert.From(AValue);
		}
		/// <summary>
		/// Returns the registered variant type code that VarAsConvert converts to.
		/// </summary>
		public static int VarConvert()
		{
			return Elrevia.Vcl.VarConv.Unit.ConvertVarType;
		}
		public static bool VarIsConvert([System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object AValue)
		{
			return AValue is Elrevia.Vcl.Convert.TConvert;
		}
		[return: Elrevia.Vcl.Variant]
		public static object VarAsConvert([System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object AValue)
		{
			// A value that is already a TConvert is returned as it is. Anything else is converted
			// with VarAsType to the registered type code.
			return Elrevia.Vcl.VarConv.Unit.VarIsConvert(AValue) ? AValue : Elrevia.Vcl.Variants.Unit.VarAsType(AValue, Elrevia.Vcl.VarConv.Unit.VarConvert());
		}
		[return: Elrevia.Vcl.Variant]
		public static object VarAsConvert([System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object AValue, [System.Runtime.InteropServices.In] [Elrevia.Vcl.ConvUtils.TConvType] ushort AType)
		{
			// When the value is not already a TConvert, it is first read as a double through
			// CopyAsSystemType. A new convert value is then built with the given unit type.
			return Elrevia.Vcl.VarConv.Unit.VarIsConvert(AValue) ? AValue : Elrevia.Vcl.VarConv.Unit.VarConvertCreate((double)Elrevia.Vcl.Variants.VariantHelper.CopyAsSystemType(AValue, typeof(double), true), AType);
		}
		public static void ajq()
		{
			// Registers TConvert and stores the returned type code. Calling this public method
			// again stores whatever the new registration returns.
			Elrevia.Vcl.VarConv.Unit.ConvertVarType = Elrevia.Vcl.Variants.Unit.RegisterCustomVariantType(typeof(Elrevia.Vcl.Convert.TConvert));
		}
	}
}
namespace Elrevia.Vcl.Complex
{
	public class Unit
	{
		/// <summary>
		/// Two indexed format layouts that use the same four arguments. They differ only in whether
		/// argument 0 or argument 3 comes last.
		/// </summary>
		static internal readonly string[] ComplexFormats = new string[] { "%2:s %1:s %3:s%0:s","%2:s %1:s %0:s%3:s" };
		/// <summary>
		/// Position 0 is "-" and position 1 is "+".
		/// </summary>
		static internal readonly string[] SignStrings = new string[] { "-","+" };
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysConst.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			ajr();
		}
		public static bool IsNan([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return AValue.IsNaN();
		}
		public static bool IsInfinite([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return AValue.IsInfinite();
		}
		public static bool SameValue([System.Runtime.InteropServices.In] TComplex Left, [System.Runtime.InteropServices.In] TComplex Right)
		{
			// Equality is whatever TComplex's == operator defines; there is no tolerance parameter
			// here.
			return Left == Right;
		}
		public static bool IsZero([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return AValue.IsZero();
		}
		public static double Abs([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Abs(AValue);
		}
		public static double AbsSqr([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return AValue.Modulus();
		}
		public static double Angle([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return AValue.Phase();
		}
		public static double Frac([System.Runtime.InteropServices.In] TComplex AValue)
		{
			// Frac and Int first turn the complex value into a double through TComplex's explicit
			// conversion, then apply the real-number routine.
			return Elrevia.Delphi.Units.System.Frac((double)AValue);
		}
		public static double Int([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return Elrevia.Delphi.Units.System.Int((double)AValue);
		}
		public static TComplex Sign([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Sign(AValue);
		}
		public static TComplex Exp([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Exp(AValue);
		}
		public static TComplex Ln([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Ln(AValue);
		}
		public static TComplex Log10([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Log10(AValue);
		}
		public static TComplex Log2([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Log2(AValue);
		}
		public static TComplex LogN([System.Runtime.InteropServices.In] TComplex AValue, [System.Runtime.InteropServices.In] double X)
		{
			return TComplex.LogN(AValue, X);
		}
		public static TComplex Sqr([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Sqr(AValue);
		}
		public static TComplex Sqrt([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Sqrt(AValue);
		}
		public static TComplex Power([System.Runtime.InteropServices.In] TComplex AValue, [System.Runtime.InteropServices.In] TComplex APower)
		{
			return TComplex.Power(AValue, APower);
		}
		public static TComplex Cos([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Cos(AValue);
		}
		public static TComplex Sin([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Sin(AValue);
		}
		public static TComplex Tan([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Tan(AValue);
		}
		public static TComplex Cot([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Cot(AValue);
		}
		public static TComplex Csc([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Csc(AValue);
		}
		public static TComplex Sec([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.Sec(AValue);
		}
		public static TComplex ArcCos([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcCos(AValue);
		}
		public static TComplex ArcSin([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcSin(AValue);
		}
		public static TComplex ArcTan([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcTan(AValue);
		}
		public static TComplex ArcCot([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcCot(AValue);
		}
		public static TComplex ArcCsc([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcCsc(AValue);
		}
		public static TComplex ArcSec([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcSec(AValue);
		}
		public static TComplex CosH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.CosH(AValue);
		}
		public static TComplex SinH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.SinH(AValue);
		}
		public static TComplex TanH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.TanH(AValue);
		}
		public static TComplex CotH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.CotH(AValue);
		}
		public static TComplex CscH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.CscH(AValue);
		}
		public static TComplex SecH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.SecH(AValue);
		}
		public static TComplex ArcCosH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcCosH(AValue);
		}
		public static TComplex ArcSinH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcSinH(AValue);
		}
		public static TComplex ArcTanH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcTanH(AValue);
		}
		public static TComplex ArcCotH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcCotH(AValue);
		}
		public static TComplex ArcCscH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcCscH(AValue);
		}
		public static TComplex ArcSecH([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return TComplex.ArcSecH(AValue);
		}
		/// <summary>
		/// Cotan, Secant and Cosecant give the same results as Cot, Sec and Csc because they call
		/// them.
		/// </summary>
		public static TComplex Cotan([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return Elrevia.Vcl.Complex.Unit.Cot(AValue);
		}
		public static TComplex Secant([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return Elrevia.Vcl.Complex.Unit.Sec(AValue);
		}
		public static TComplex Cosecant([System.Runtime.InteropServices.In] TComplex AValue)
		{
			return Elrevia.Vcl.Complex.Unit.Csc(AValue);
		}
		public static void ajr()
		{
		}
	}
}
