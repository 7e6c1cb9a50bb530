/*
 * Holds the SQL keywords and punctuation that the writers concatenate into DDL. It also carries
 * Delphi-style object members, each of which forwards to TObjectHelper with either this instance
 * or the class passed in. Single characters are declared as char constants, so
 * StringBuilder.Append adds exactly one character for each.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataWriter")]
	public class TDBXSQL : System.Object
	{
		/// <summary>
		/// These are compile-time const fields, so their values are copied into each calling
		/// assembly when it is built. Changing a value therefore requires rebuilding the callers.
		/// </summary>
		public const System.String Add = "ADD";
		public const System.String Alter = "ALTER";
		public const System.String As = "AS";
		public const System.String Binary = "BINARY";
		public const System.String Cast = "CAST";
		public const System.String Char = "CHAR";
		public const System.Char CloseBrace = '}';
		public const System.Char CloseParen = ')';
		public const System.Char Colon = ':';
		public const System.String Column = "COLUMN";
		public const System.Char Comma = ',';
		public const System.String Constraint = "CONSTRAINT";
		public const System.String Convert = "CONVERT";
		public const System.String Create = "CREATE";
		public const System.String CurrentTimestamp = "CURRENT_TIMESTAMP";
		public const System.String Date = "DATE";
		public const System.String Datetime = "DATETIME";
		public const System.String Decimal = "DECIMAL";
		public const System.String Default = "DEFAULT";
		public const System.String Descending = "DESC";
		public const System.Char Dot = '.';
		public const System.Char DoubleQuote = '"';
		public const System.String Drop = "DROP";
		public const System.String Empty = "";
		public const System.String For = "FOR";
		public const System.String Foreign = "FOREIGN";
		public const System.String From = "FROM";
		public const System.String Function = "FUNCTION";
		public const System.String Index = "INDEX";
		public const System.String Insert = "INSERT";
		public const System.String Into = "INTO";
		public const System.String Key = "KEY";
		public const System.String LineComment = "//";
		public const System.String Makedate = "MAKEDATE";
		/// <summary>
		/// A bare line feed, so generated scripts separate statements with a line feed only, never
		/// a carriage return and line feed.
		/// </summary>
		public const System.Char Nl = '\n';
		public const System.String Not = "NOT";
		public const System.String Nullable = "NULL";
		public const System.String Off = "OFF";
		public const System.String On = "ON";
		public const System.Char OpenBrace = '{';
		public const System.Char OpenParen = '(';
		public const System.String Position = "POSITION";
		public const System.String Primary = "PRIMARY";
		public const System.String Procedure = "PROCEDURE";
		public const System.Char Quote = '\'';
		public const System.String References = "REFERENCES";
		public const System.String Rename = "RENAME";
		public const System.String Result = "RESULT";
		public const System.String Returns = "RETURNS";
		public const System.String Select = "SELECT";
		public const System.Char Semicolon = ';';
		public const System.String Set = "SET";
		public const System.String Signed = "SIGNED";
		public const System.Char Space = ' ';
		public const System.String Spacing = "  ";
		public const System.String Synonym = "SYNONYM";
		public const System.String Table = "TABLE";
		public const System.String Temp = "TEMP_";
		public const System.String Time = "TIME";
		public const System.String To = "TO";
		public const System.String Type = "TYPE";
		/// <summary>
		/// Lowercase "year". The MySQL writer compares column type names against it ordinally, so
		/// an uppercase YEAR does not match.
		/// </summary>
		public const System.String FYear = "year";
		public const System.String Unique = "UNIQUE";
		public const System.String View = "VIEW";
		/// <summary>
		/// Instance members pass this object itself to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class functions are static, so they take the class as an explicit Self argument instead
		/// of an instance. Callers pass the TClass they want to query.
		/// </summary>
		[TMethod(TMethodKind.mkClassFunction)]
		public static System.String ClassName(TClass Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static System.Boolean ClassNameIs(TClass Self, [In] System.String Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TClass Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static System.Type ClassInfo(TClass Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static System.Boolean InheritsFrom(TClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static MemberInfo MethodAddress(TClass Self, [In] System.String AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static System.String MethodName(TClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}

		public System.Object FieldAddress([In] System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so the dispatched handler can change what the caller
		/// holds.
		/// </summary>
		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the DBXMetaDataWriter static constructor when TDBXSQL is initialized. Reading const
		/// fields is inlined and does not trigger this, while calling the static methods does.
		/// </summary>
		static TDBXSQL()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
		}
	}
}
