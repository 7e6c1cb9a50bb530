/*
 * Splits a string into tokens separated by any character from a delimiter set, one token per
 * NextToken call. FNextPos is a 1-based cursor that both methods share: HasMoreTokens moves it
 * past delimiters, and NextToken then moves it to the end of the token and cuts the token out.
 */
using System;
using ZaldeTix;
using ZaldeTix.Units;
using Elrevia.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXPlatformUtil")]
	public partial class TDBXTokenizer
	{
		internal string FOriginal;
		internal string FDelimiters;
		/// <summary>
		/// 1-based, so the character under it is FOriginal[FNextPos - 1]; a value past the length
		/// means the input is used up.
		/// </summary>
		internal int FNextPos;
		
		public TDBXTokenizer([In] string Original, [In] string Delimiters)
		{
			FOriginal = Original;
			FDelimiters = Delimiters;
			FNextPos = 1;
		}
		
		/// <summary>
		/// Checks if there are unvisited tokens left in the buffer.
		/// </summary>
		public bool HasMoreTokens()
		{
			char C;
			bool Result = false;
			// This query moves FNextPos past delimiters, so a second call in a row gives the same
			// answer without skipping a token; a null FOriginal counts as length 0 and yields
			// false.
			while (FNextPos <= (FOriginal == null ? 0 : FOriginal.Length))
			{
				C = FOriginal[FNextPos - 1];
				if (DBXPlatformUtil.StringIndexOf(FDelimiters, C) < 0)
				{
					Result = true;
					break;
				}
				FNextPos++;
			}
			return Result;
		}
		
		/// <summary>
		/// Return next token
		/// </summary>
		public string NextToken()
		{
			char C;
			int Start;
			string Result;
			// This call also skips delimiters before the token, and once the input is used up the
			// empty string is returned.
			if (!HasMoreTokens())
			{
				Result = "";
			}
			else
			{
				Start = FNextPos;
				while (FNextPos <= (FOriginal == null ? 0 : FOriginal.Length))
				{
					C = FOriginal[FNextPos - 1];
					// The delimiter that ends the token stays under the cursor for the next
					// HasMoreTokens call to skip.
					if (DBXPlatformUtil.StringIndexOf(FDelimiters, C) >= 0)
					{
						break;
					}
					FNextPos++;
				}
				// For "a,,bc" with delimiter ",", the first call starts at 1, stops at 2 and
				// copies 1 character, "a"; the second skips positions 2 and 3, starts at 4, runs
				// to 6 and returns "bc"; a third returns "".
				Result = Elrevia.Delphi.Units.System.Copy(FOriginal, Start, FNextPos - Start);
			}
			return Result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TDBXTokenizer.MetaClass Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDBXTokenizer.MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXTokenizer.MetaClass Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDBXTokenizer.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDBXTokenizer.MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDBXTokenizer.MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDBXTokenizer.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
