/*
 * Names one-byte codes 1 to 26, Unknown through Metadata, and gives the class the same
 * TObjectHelper-based reflection helpers, Free and Dispatch as the other classes of its unit. The
 * static constructor makes sure the DBXStream unit initializer has run before any member is used.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXStream")]
	public partial class TDBXStringCodes
	{
		public const byte Unknown = 1;
		public const byte Result = 2;
		public const byte Error = 3;
		public const byte Connect = 4;
		/// <summary>
		/// Codes jump from 5 to 7, and no constant has the value 6, so code that maps a byte back
		/// to a name must allow for values with no entry.
		/// </summary>
		public const byte Disconnect = 5;
		public const byte Prepare = 7;
		public const byte Execute = 8;
		public const byte CommandClose = 9;
		public const byte ReaderClose = 10;
		public const byte Rows = 11;
		public const byte Table = 12;
		public const byte Columns = 13;
		public const byte Session = 14;
		public const byte Data = 15;
		public const byte Next = 16;
		public const byte Handle = 17;
		public const byte Fields = 18;
		public const byte Parameters = 19;
		public const byte Txbegin = 20;
		public const byte Txend = 21;
		public const byte MoreBlob = 22;
		public const byte NextResult = 23;
		public const byte VendorProperty = 24;
		public const byte Callback = 25;
		public const byte Metadata = 26;
		/// <summary>
		/// Free and the instance helpers pass this object to TObjectHelper; the static helpers take
		/// a class reference as Self instead of an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			// Inside these methods the local named Result hides the constant Result (2); write
			// TDBXStringCodes.Result to reach the code.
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
		/// RunClassConstructor runs the DBXStream unit's static initializer at most once, so each
		/// type of that unit sees it initialized first.
		/// </summary>
		static TDBXStringCodes()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXStream).TypeHandle);
		}
		public TDBXStringCodes()
		{
		}
	}
}
