/*
 * Defines an exception type that also exposes the Delphi-style object surface. Static factory
 * methods build exceptions for a given class reference through ExceptionHelper, and class queries
 * are forwarded to TObjectHelper. The static constructor makes sure Unit's class constructor has
 * run before first use, and three standard constructors pass the message and inner exception on to
 * Exception.
 */
using Elrevia.Delphi;
using _TClass = Elrevia.Delphi.ClassReference;
using Meta = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.SysUtils;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Proxies
{
    public partial class EProxyError : Exception
    {
        /// <summary>
        /// Passes the class reference, the format string and its arguments to ExceptionHelper. The
        /// declared return type is Exception, so a caller that needs EProxyError members must cast
        /// the result.
        /// </summary>
        public static Exception CreateFmt(Meta Self, [In] string Msg, [In] params object[] Args) => ExceptionHelper.CreateFmt((_TClass)Self, Msg, Args);

        /// <summary>
        /// The help context number is handed to ExceptionHelper together with the plain message.
        /// </summary>
        public static Exception CreateHelp(Meta Self, [In] string Msg, int AHelpContext) => ExceptionHelper.CreateHelp((_TClass)Self, Msg, AHelpContext);

        public static Exception CreateFmtHelp(Meta Self, [In] string Msg, [In] object[] Args, int AHelpContext) => ExceptionHelper.CreateFmtHelp((_TClass)Self, Msg, Args, AHelpContext);

        /// <summary>
        /// Reads the HResult through ExceptionHelper rather than from the base property directly.
        /// </summary>
        public int HResult() => ExceptionHelper.HResult(this);

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(Meta Self) => TObjectHelper.ClassName((_TClass)Self);

        public static bool ClassNameIs(Meta Self, [In] string Name) => TObjectHelper.ClassNameIs((_TClass)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(Meta Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(Meta Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(Meta Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(Meta Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(Meta Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static EProxyError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// These constructors pass their arguments straight to Exception and set nothing else.
        /// </summary>
        public EProxyError() : base() { }
        public EProxyError(string message) : base(message) { }
        public EProxyError(string message, Exception innerException) : base(message, innerException) { }
    }
}
