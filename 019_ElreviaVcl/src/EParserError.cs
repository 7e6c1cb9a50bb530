/*
 * Declares an exception type for the Elrevia.Vcl.Classes unit whose members all forward their
 * arguments. Five static factories pass a Self value of type EParserError.jt, a message and
 * optional arguments or help context to ExceptionHelper. The class-query, Free and Dispatch
 * members hand Self or this to TObjectHelper. Results come back unchanged, with no checks added
 * here.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class EParserError : Exception
    {
        /// <summary>
        /// Returns the exception that ExceptionHelper builds from the format string and arguments
        /// instead of throwing it, so callers write throw on the result. The static type is
        /// Exception.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmt(EParserError.jt Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateHelp(EParserError.jt Self, [In] string Msg, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return exception;
        }

        /// <summary>
        /// Args is an ordinary array because a params array must be the last parameter and
        /// AHelpContext is declared after it.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmtHelp(EParserError.jt Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateRes(EParserError.jt Self, [In] string Msg)
        {
            Exception exception = ExceptionHelper.CreateRes(Self, Msg);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateResFmt(EParserError.jt Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return exception;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// An instance method that passes this to TObjectHelper, whereas the static queries below
        /// take an explicit Self of the nested jt type.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassType(this);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static string ClassName(EParserError.jt Self)
        {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(EParserError.jt Self, [In] string Name)
        {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EParserError.jt Self)
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassParent(Self);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static Type ClassInfo(EParserError.jt Self)
        {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(EParserError.jt Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        /// <summary>
        /// The MemberInfo returned here is the same type that MethodName accepts as ACode, so the
        /// result can be passed straight to it.
        /// </summary>
        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(EParserError.jt Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4)]
        public static string MethodName(EParserError.jt Self, System.Reflection.MemberInfo ACode)
        {
            string result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Calling RunClassConstructor from this static constructor ensures the Units.Classes type
        /// initializer has run, at most once, before this type is first instantiated or any static
        /// member is accessed.
        /// </summary>
        static EParserError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        public EParserError()
        {
        }

        public EParserError(string message) : base(message)
        {
        }

        public EParserError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
