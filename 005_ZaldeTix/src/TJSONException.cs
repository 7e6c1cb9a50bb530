/*
 * An exception type for JSON errors that carries a single message, together with static factory
 * and object-style helpers. The factories hand their message, format arguments or help context to
 * ExceptionHelper and return whatever it builds. TJSONByteReader throws this type directly, with
 * messages already built by SysUtils.Format from resource strings.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.SysUtils;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXJSON")]
	public partial class TJSONException : global::System.Exception
	{
		internal const long FSerialVersionUID = 1964987864664789863L;
		
		/// <summary>
		/// Passes the text unchanged to System.Exception, so Message returns exactly what the
		/// caller built.
		/// </summary>
		public TJSONException([In] string ErrorMessage) : base(ErrorMessage)
		{}
		
		[TMethod(4)]
		public static global::System.Exception CreateFmt(cy Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		[TMethod(4)]
		public static global::System.Exception CreateHelp(cy Self, [In] string Msg, int AHelpContext)
		{
			// Forwards the help context number along with the message.
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(4)]
		public static global::System.Exception CreateFmtHelp(cy Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		[TMethod(4)]
		public static global::System.Exception CreateRes(cy Self, [In] string Msg)
		{
			// CreateRes and CreateResFmt forward in the same way, and their result is typed as a
			// plain System.Exception.
			return ExceptionHelper.CreateRes(Self, Msg);
		}
		
		[TMethod(4)]
		public static global::System.Exception CreateResFmt(cy Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateResFmt(Self, Msg, Args);
		}
		
		public void Free()
		{
			// These object-style members forward unchanged to TObjectHelper.
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(cy Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(cy Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(cy Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static global::System.Type ClassInfo(cy Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(cy Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static global::System.Reflection.MemberInfo MethodAddress(cy Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(cy Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TJSONException()
		{
			// Makes the DBXJSON static constructor run before this type is used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
		}
	}
}
