/*
 * Names one-byte token codes 1 to 13 for objects, arrays, the true, false and null literals,
 * numbers, strings and the two separators. The class also has the same TObjectHelper-based
 * reflection helpers, Free and Dispatch as the other DBXStream classes, and its static constructor
 * runs that unit's initializer first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXStream")]
	public partial class TDBXTokens
	{
		public const byte ErrorToken = 1;
		public const byte ObjectStartToken = 2;
		public const byte ObjectEndToken = 3;
		public const byte ArrayStartToken = 4;
		public const byte ArrayEndToken = 5;
		public const byte TrueToken = 6;
		public const byte FalseToken = 7;
		public const byte NullToken = 8;
		/// <summary>
		/// NumberStartToken and NumberEndToken both equal 9, so a byte of 9 cannot tell them apart
		/// and a switch cannot use both as case labels.
		/// </summary>
		public const byte NumberStartToken = 9;
		public const byte NumberEndToken = 9;
		/// <summary>
		/// Strings, unlike numbers, have distinct start (10) and end (11) codes.
		/// </summary>
		public const byte StringStartToken = 10;
		public const byte StringEndToken = 11;
		public const byte NameSeparatorToken = 12;
		public const byte ValueSeparatorToken = 13;
		/// <summary>
		/// Free passes the object to TObjectHelper; the static helpers take a class reference as
		/// Self rather than an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			TClass Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static string ClassName(MetaClass Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(MetaClass Self)
		{
			TClass Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(MetaClass Self)
		{
			global::System.Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(MetaClass Self, TClass AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		[TMethodAttribute(4u)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the DBXStream unit initializer to run before this type is first used.
		/// </summary>
		static TDBXTokens()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXStream).TypeHandle);
		}
		public TDBXTokens()
		{
		}
	}
}
