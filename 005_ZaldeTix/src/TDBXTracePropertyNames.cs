/*
 * Holds the three property name keys used to set up tracing: the flags, the driver and the file.
 * It also has object helpers that forward to TObjectHelper. The static helpers take Self
 * explicitly, and the instance helpers pass this. The class constructor runs the DBXTrace unit's
 * initialization before first use.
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
	public partial class TDBXTracePropertyNames {
		// Constants for class TDBXTracePropertyNames
		public const string TraceFlags = @"TraceFlags";
		/// <summary>
		/// Each key's value matches its constant name. A misspelled key would not match these
		/// constants.
		/// </summary>
		public const string TraceDriver = @"TraceDriver";
		public const string TraceFile = @"TraceFile";
		/// <summary>
		/// Free passes this object to TObjectHelper.Free.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(gd Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(gd Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(gd Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static global::System.Type ClassInfo(gd Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(gd Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(gd Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(gd Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// The field is looked up by name and returned as an object.
		/// </summary>
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by ref, so a handler can change it for the caller.
		/// </summary>
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		// Initialization for static fields of type TDBXTracePropertyNames
		static TDBXTracePropertyNames() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
