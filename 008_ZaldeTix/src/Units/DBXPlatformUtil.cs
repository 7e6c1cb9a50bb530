/*
 * Static helpers for counters, substring searches, identifier characters, timestamp ordering and
 * message formatting, each a thin wrapper over a .NET call. When the class is loaded, it runs the
 * class constructors of the runtime System, SqlTimSt and SysUtils units first. The class holds no
 * mutable state. Only the counter helpers change their argument, writing back through ref.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	using System.Text;
	using Elrevia.Vcl;
	using Elrevia.Delphi;

	public sealed class DBXPlatformUtil
	{
		static DBXPlatformUtil()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			Initialize();
		}

		/// <summary>
		/// Pre-increment: the stored value is updated first, so the return equals the new value;
		/// with Arg 5, Arg becomes 6 and 6 is returned.
		/// </summary>
		public static int Incr(ref int Arg)
		{
			Arg = Arg + 1;
			int Result = Arg;
			return Result;
		}
		
		
		public static int Decr(ref int Arg)
		{
			Arg = Arg - 1;
			int Result = Arg;
			return Result;
		}
		
		
		/// <summary>
		/// Post-increment: the old value is captured before the update; with Arg 5, 5 is returned
		/// and Arg becomes 6. DecrAfter mirrors this.
		/// </summary>
		public static int IncrAfter(ref int Arg)
		{
			int Result = Arg;
			Arg = Arg + 1;
			return Result;
		}
		
		
		public static int DecrAfter(ref int Arg)
		{
			int Result = Arg;
			Arg = Arg - 1;
			return Result;
		}
		
		
		/// <summary>
		/// Unlike the ?: operator, both string arguments are evaluated at the call site before the
		/// choice is made.
		/// </summary>
		public static string C_Conditional([System.Runtime.InteropServices.In] bool Condition, [System.Runtime.InteropServices.In] string TruePart, [System.Runtime.InteropServices.In] string FalsePart)
		{
			string Result;
			if (Condition)
			{
				Result = TruePart;
			}
			else
			{
				Result = FalsePart;
			}
			return Result;
		}
		
		
		/// <summary>
		/// Compares field by field from year down to fractions, and the first nonzero difference
		/// decides. The sign gives the order, but the size is the raw difference; for example,
		/// equal dates with minutes 30 and 45 return -15.
		/// </summary>
		public static int CompareTimeStamp([System.Runtime.InteropServices.In] Elrevia.Vcl.TSQLTimeStamp ATimeStamp, [System.Runtime.InteropServices.In] Elrevia.Vcl.TSQLTimeStamp BTimeStamp)
		{
			int Result = ATimeStamp.Year - BTimeStamp.Year;
			if (Result == 0)
			{
				Result = ATimeStamp.Month - BTimeStamp.Month;
			}
			if (Result == 0)
			{
				Result = ATimeStamp.Day - BTimeStamp.Day;
			}
			if (Result == 0)
			{
				Result = ATimeStamp.Hour - BTimeStamp.Hour;
			}
			if (Result == 0)
			{
				Result = ATimeStamp.Hour - BTimeStamp.Hour;
			}
			if (Result == 0)
			{
				Result = ATimeStamp.Minute - BTimeStamp.Minute;
			}
			if (Result == 0)
			{
				Result = ATimeStamp.Second - BTimeStamp.Second;
			}
			if (Result == 0)
			{
				Result = (int)(ATimeStamp.Fractions - BTimeStamp.Fractions);
			}
			return Result;
		}



		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SUnsupportedOperation = "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation";


		/// <summary>
		/// Obj1 must not be null, since calling Equals on a null reference throws
		/// NullReferenceException; a null Obj2 is passed through to Equals.
		/// </summary>
		public static bool ObjectEquals([System.Runtime.InteropServices.In] object Obj1, [System.Runtime.InteropServices.In] object Obj2)
		{
			bool Result = Obj1.Equals(Obj2);
			return Result;
		}
		
		
		public static void FreeObjectArray(object ArrayObject)
		{
		}



		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SIllegalArgument = "ZaldeTix.DBXPlatformUtil:SIllegalArgument";



		public static int StringIndexOf([System.Runtime.InteropServices.In] string Str, [System.Runtime.InteropServices.In] char Ch)
		{
			int Result = Str.IndexOf(Ch);
			return Result;
		}
		
		
		/// <summary>
		/// Returns -1 when Part is absent, as do the other IndexOf wrappers.
		/// </summary>
		public static int StringIndexOf([System.Runtime.InteropServices.In] string Str, [System.Runtime.InteropServices.In] string Part)
		{
			int Result = Str.IndexOf(Part);
			return Result;
		}
		
		
		public static int StringIndexOf([System.Runtime.InteropServices.In] string Str, [System.Runtime.InteropServices.In] string Part, int FromIndex)
		{
			int Result = Str.IndexOf(Part, FromIndex);
			return Result;
		}



		public static int StringLastIndexOf([System.Runtime.InteropServices.In] string Str, [System.Runtime.InteropServices.In] string Part)
		{
			int Result = Str.LastIndexOf(Part);
			return Result;
		}



		public static bool StringStartsWith([System.Runtime.InteropServices.In] string Str, [System.Runtime.InteropServices.In] string Part)
		{
			bool Result = Str.StartsWith(Part);
			return Result;
		}



		public static bool StringEndsWith([System.Runtime.InteropServices.In] string Str, [System.Runtime.InteropServices.In] string Part)
		{
			bool Result = Str.EndsWith(Part);
			return Result;
		}



		public static bool StringIsNil([System.Runtime.InteropServices.In] string Str)
		{
			bool Result = Str == null;
			return Result;
		}


		/// <summary>
		/// Digits may appear only after the first character: "_a1" and "$x" qualify, while "1a"
		/// fails at its first character.
		/// </summary>
		public static bool IsIdentifierStart([System.Runtime.InteropServices.In] char Ch)
		{
			bool Result = (char.IsLetter(Ch) || Ch == '$') || Ch == '_';
			return Result;
		}

		
		public static bool IsIdentifierPart([System.Runtime.InteropServices.In] char Ch)
		{
			bool Result = (char.IsLetterOrDigit(Ch) || Ch == '$') || Ch == '_';
			return Result;
		}
		
		
		/// <summary>
		/// Index may equal the buffer length, which yields an empty result; a larger Index throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static string SubString(StringBuilder Buffer, int Index)
		{
			string Result = Buffer.ToString().Substring(Index);
			return Result;
		}
		
		
		/// <summary>
		/// Each string is copied into an object array for string.Format; ["3","7"] with "{0} of
		/// {1}" gives "3 of 7". With a null Parameters array, no arguments are passed, so any
		/// placeholder in FormatString throws FormatException.
		/// </summary>
		public static string FormatMessage([System.Runtime.InteropServices.In] string FormatString, [System.Runtime.InteropServices.In] string[] Parameters)
		{
			string Result;
			int I;
			int HighBound;
			object[] args = new object[(Parameters == null) ? 0 : Parameters.Length];
			HighBound = args.Length - 1;
			for (I = 0; I <= HighBound; I++)
			{
				args[I] = Parameters[I];
			}
			Result = string.Format(FormatString, args);
			return Result;
		}


		public static void Initialize()
		{
		}

	}
}
