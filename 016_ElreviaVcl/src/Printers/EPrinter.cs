/*
 * Defines an exception type that adds only forwarding members to System.Exception. Its three
 * instance constructors pass the message and inner exception straight to Exception. The static
 * Create* factories forward to ExceptionHelper with the jw argument cast to ClassReference, and
 * the object-style members forward to TObjectHelper in the same way.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Printers
{
	public partial class EPrinter : Exception
	{
		public static Exception CreateFmt(jw Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt((ClassReference)Self, Msg, Args);
		}

		public static Exception CreateHelp(jw Self, [In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp((ClassReference)Self, Msg, AHelpContext);
		}

		/// <summary>
		/// Unlike CreateFmt's params list, Args here is a plain array that the caller must build.
		/// </summary>
		public static Exception CreateFmtHelp(jw Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp((ClassReference)Self, Msg, Args, AHelpContext);
		}

		/// <summary>
		/// Declared with new as a method, so it hides the inherited HResult property: code typed as
		/// EPrinter calls this, and code typed as Exception reads the property.
		/// </summary>
		public new int HResult()
		{
			return ExceptionHelper.HResult(this);
		}

		/// <summary>
		/// This and the members below forward to TObjectHelper, passing this instance or the jw
		/// argument cast to ClassReference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(jw Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(jw Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(jw Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(jw Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(jw Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(jw Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(jw Self, System.Reflection.MemberInfo ACode)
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

		/// <summary>
		/// Runs the class constructor of Elrevia.Vcl.Printers.Unit before EPrinter is first used.
		/// </summary>
		static EPrinter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Printers.Unit).TypeHandle);
		}

		public EPrinter()
		{
		}

		public EPrinter(string message) : base(message)
		{
		}

		public EPrinter(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
