/*
 * Declares an exception type for the Elrevia.Vcl.Classes unit made purely of forwarding wrappers.
 * Each Create* factory passes a Self value of type EStringListError.js, a message and optional
 * arguments or help context to ExceptionHelper. The class-query members, Free, FieldAddress and
 * Dispatch pass Self or this to TObjectHelper. Results are returned exactly as the helpers give
 * them, with no validation in this class.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class EStringListError : Exception
    {
        /// <summary>
        /// Hands the format string and arguments to ExceptionHelper and returns the exception it
        /// builds, without throwing it. The caller throws the result, whose static type is
        /// Exception.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmt(EStringListError.js Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateHelp(EStringListError.js Self, [In] string Msg, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return exception;
        }

        /// <summary>
        /// AHelpContext is declared after Args, so Args cannot use params, which must be last.
        /// Callers pass an explicit array.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmtHelp(EStringListError.js Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateRes(EStringListError.js Self, [In] string Msg)
        {
            Exception exception = ExceptionHelper.CreateRes(Self, Msg);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateResFmt(EStringListError.js Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return exception;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// An instance method that works on this, unlike the static class queries, which each
        /// require a Self of the nested js type.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassType(this);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static string ClassName(EStringListError.js Self)
        {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(EStringListError.js Self, [In] string Name)
        {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EStringListError.js Self)
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassParent(Self);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static Type ClassInfo(EStringListError.js Self)
        {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(EStringListError.js Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(EStringListError.js Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4)]
        public static string MethodName(EStringListError.js Self, System.Reflection.MemberInfo ACode)
        {
            string result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        /// <summary>
        /// Message travels by ref, so a replacement object assigned inside TObjectHelper comes back
        /// to the caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// The static constructor runs the Units.Classes type initializer through
        /// RunClassConstructor, which does so at most once. This guarantees that initializer has
        /// run before this type is first instantiated or any static member is called.
        /// </summary>
        static EStringListError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        /// <summary>
        /// The three constructors mirror System.Exception's: no arguments, a message, or a message
        /// with an inner exception, each passed to the base constructor unchanged.
        /// </summary>
        public EStringListError()
        {
        }

        public EStringListError(string message) : base(message)
        {
        }

        public EStringListError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
