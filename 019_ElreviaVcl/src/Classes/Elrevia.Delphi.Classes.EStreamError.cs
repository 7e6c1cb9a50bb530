/*
 * Stream-error exception derived from System.Exception, plus static and instance helpers that take
 * Delphi-style class references. Static helpers receive a class reference as Self and forward to
 * ExceptionHelper or TObjectHelper, so they work on a metaclass value without an instance.
 * Instance helpers pass this to the same helpers instead. The Create* factories return the
 * exception they build rather than throwing it, so the caller must throw the result.
 */
#region Uses

using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

#endregion

using type_EStreamError = Elrevia.Delphi.ClassReference;
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes
{
	public partial class EStreamError : Exception
	{
		public EStreamError()
		{
		}
			
		public EStreamError(string message) : base(message)
		{
		}
			
		public EStreamError(string message, Exception innerException) : base(message, innerException)
		{
		}
			
		/// <summary>
		/// Builds an exception of the class given in Self, with Msg formatted from Args, and
		/// returns it for the caller to throw.
		/// </summary>
		public static Exception CreateFmt(type_EStreamError Self, [In] string Msg, [In] params object[] Args)
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		/// <summary>
		/// Like CreateFmt but with an unformatted message and an attached help context number.
		/// </summary>
		public static Exception CreateHelp(type_EStreamError Self, [In] string Msg, int AHelpContext)
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}

		/// <summary>
		/// Combines both: the message is formatted from Args and the help context is attached.
		/// </summary>
		public static Exception CreateFmtHelp(type_EStreamError Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}

		/// <summary>
		/// Reads the HRESULT through ExceptionHelper rather than through the inherited
		/// Exception.HResult property.
		/// </summary>
		public int HResult()
		{
			return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
            return TObjectHelper.ClassType(this);
		}

        public static string ClassName(type_EStreamError Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(type_EStreamError Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(type_EStreamError Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>
        /// Yields the .NET System.Type behind the class reference, not a Delphi type-info record.
        /// </summary>
        public static Type ClassInfo(type_EStreamError Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(type_EStreamError Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(type_EStreamError Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(type_EStreamError Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Passes Message by ref so the dispatched handler can replace it for the caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
