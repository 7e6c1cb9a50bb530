/*
 * Exception type for conversion errors, with object-style helpers added. The static Create methods
 * build instances through ExceptionHelper from a format string with arguments, a help context, or
 * both. The instance and class helpers forward to TObjectHelper with this exception or the given
 * class reference. The three constructors are the usual System.Exception set.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ConvUtils
{
    public partial class EConversionError : Exception
    {
        /// <summary>
        /// The result is typed as Exception rather than EConversionError, and callers throw it
        /// directly.
        /// </summary>
        public static Exception CreateFmt(EConversionError.MetaClass Self, [In] string Msg, [In] params object[] Args) => ExceptionHelper.CreateFmt(Self, Msg, Args);
        public static Exception CreateHelp(EConversionError.MetaClass Self, [In] string Msg, int AHelpContext) => ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        public static Exception CreateFmtHelp(EConversionError.MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext) => ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        /// <summary>
        /// Defined as a method that forwards to ExceptionHelper with this exception.
        /// </summary>
        public int HResult() => ExceptionHelper.HResult(this);
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        public static string ClassName(EConversionError.MetaClass Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(EConversionError.MetaClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(EConversionError.MetaClass Self) => TObjectHelper.ClassParent(Self);
        public static Type ClassInfo(EConversionError.MetaClass Self) => TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(EConversionError.MetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        public static MemberInfo MethodAddress(EConversionError.MetaClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(EConversionError.MetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Forces Unit's static initialization before this type is first used.
        /// </summary>
        static EConversionError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /// <summary>
        /// Message and inner exception pass straight to System.Exception, with nothing else stored.
        /// </summary>
        public EConversionError()
        {
        }
        public EConversionError(string message) : base(message)
        {
        }
        public EConversionError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
