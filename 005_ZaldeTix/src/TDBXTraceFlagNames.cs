/*
 * Defines the string names of the trace flags, from NONE to CUSTOM, so callers use the same
 * spellings. It also has a set of object helpers. Each helper passes its arguments to the
 * TObjectHelper method of the same name and returns that result. The static helpers take the class
 * as an explicit Self argument. The instance helpers pass this. Running the class constructor
 * first makes sure the DBXTrace unit is initialized before any member is used.
 */
#pragma warning disable 109
namespace ZaldeTix {
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;
using ZaldeTix.Units;
	
	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXTraceFlagNames {
		// Constants for class TDBXTraceFlagNames
		public const string NONE = @"NONE";
		
		/// <summary>
		/// Each constant's value is the same text as its name. A flag written as text can therefore
		/// be matched directly against these constants.
		/// </summary>
		public const string PREPARE = @"PREPARE";
		
		public const string EXECUTE = @"EXECUTE";
		
		public const string ERROR = @"ERROR";
		
		public const string COMMAND = @"COMMAND";
		
		public const string CONNECT = @"CONNECT";
		
		public const string TRANSACT = @"TRANSACT";
		
		public const string BLOB = @"BLOB";
		
		public const string MISC = @"MISC";
		
		public const string VENDOR = @"VENDOR";
		
		public const string PARAMETER = @"PARAMETER";
		
		public const string READER = @"READER";
		
		public const string DRIVER_LOAD = @"DRIVER_LOAD";
		
		public const string METADATA = @"METADATA";
		
		public const string DRIVER = @"DRIVER";
		
		public const string CUSTOM = @"CUSTOM";
		/// <summary>
		/// Free does not free anything itself. It forwards to TObjectHelper with this object.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(ge Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(ge Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ge Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static global::System.Type ClassInfo(ge Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(ge Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(ge Self, [In] string AName) {
			// The lookup is by name, and the result is returned as MemberInfo.
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(ge Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// The field is located by its name string and returned as an object.
		/// </summary>
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// The message is passed by ref, so the handler that runs may replace it.
		/// </summary>
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		// Initialization for static fields of type TDBXTraceFlagNames
		static TDBXTraceFlagNames() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
