/*
 * Declares the abstract trace writer and one console implementation. A writer reports whether it
 * is a singleton and handles one TDBXTraceInfo per call, returning a CBRType. The console writer
 * prints each message as a line on standard output. Both classes also carry object helpers that
 * forward to TObjectHelper, and both run the DBXTrace unit's initialization before first use.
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
	public abstract partial class TDBXTraceWriter {
		/// <summary>
		/// Subclasses say whether one instance should be shared. The console writer returns true.
		/// </summary>
		public abstract bool IsSingleton();
		/// <summary>
		/// Each call receives one TraceInfo and returns a CBRType result.
		/// </summary>
		public abstract CBRType WriteTrace(TDBXTraceInfo TraceInfo);
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(gf Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(gf Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(gf Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static global::System.Type ClassInfo(gf Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(gf Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(gf Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(gf Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// The field is looked up by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		// Initialization for static fields of type TDBXTraceWriter
		static TDBXTraceWriter() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
	[TUnitName("ZaldeTix.DBXTrace")]
	public partial class TDBXConsoleTraceWriter : TDBXTraceWriter {
		/// <summary>
		/// The writer holds no per-instance state and writes to the shared console output, so it
		/// reports itself as a singleton.
		/// </summary>
		public override bool IsSingleton() {
			bool Result = default(bool);
			Result = true;
			return Result;
		}
		public override CBRType WriteTrace(TDBXTraceInfo TraceInfo) {
			CBRType Result = default(CBRType);
			// Only the Message of TraceInfo is printed. Its other fields are ignored, and IOCheck
			// raises an error if the write failed.
			TextOutput.Output.WriteWideString(TraceInfo.Message, 0).WriteLn();
			Elrevia.Delphi.Units.System.IOCheck();
			// The same result, cbrUSEDEF, is returned for every message.
			Result = CBRType.cbrUSEDEF;
			return Result;
		}
		
		// Initialization for static fields of type TDBXConsoleTraceWriter
		static TDBXConsoleTraceWriter() {
			// Run the static constructor of all used modules and classes before its first use
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
		}
		
	}
	
}
