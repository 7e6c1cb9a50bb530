/*
 * Defines an exception type for the Elrevia.Vcl.Classes unit in which every member delegates to a
 * helper. The five Create* factories pass a Self value of type EBitsError.jr, a message, and
 * optional format arguments or a help context to ExceptionHelper. The class-query, Free and
 * Dispatch members hand either Self or this to TObjectHelper. Each wrapper returns the helper's
 * result unchanged and adds no checks of its own.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class EBitsError : Exception
    {
        /// <summary>
        /// Builds the exception from a format string and its arguments through ExceptionHelper and
        /// returns it without throwing, so the caller must throw the result. The declared return
        /// type is Exception, not EBitsError.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmt(EBitsError.jr Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateHelp(EBitsError.jr Self, [In] string Msg, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return exception;
        }

        /// <summary>
        /// Args is a plain array here, not params, because a params array must be the last
        /// parameter and AHelpContext comes after it. Callers therefore pass new object[] { ... }
        /// explicitly.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmtHelp(EBitsError.jr Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateRes(EBitsError.jr Self, [In] string Msg)
        {
            Exception exception = ExceptionHelper.CreateRes(Self, Msg);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateResFmt(EBitsError.jr Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return exception;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Unlike the static class-query members, which take Self, this is an instance method and
        /// hands this to TObjectHelper.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassType(this);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static string ClassName(EBitsError.jr Self)
        {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(EBitsError.jr Self, [In] string Name)
        {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EBitsError.jr Self)
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassParent(Self);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static Type ClassInfo(EBitsError.jr Self)
        {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(EBitsError.jr Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(EBitsError.jr Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4)]
        public static string MethodName(EBitsError.jr Self, System.Reflection.MemberInfo ACode)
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
        /// Message is passed by ref, so whatever TObjectHelper assigns to it is visible to the
        /// caller afterwards.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// RunClassConstructor runs the Units.Classes type initializer at most once. Calling it
        /// from this static constructor guarantees it has run before the first instance of this
        /// type is created or any static member is used.
        /// </summary>
        static EBitsError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        public EBitsError()
        {
        }

        public EBitsError(string message) : base(message)
        {
        }

        public EBitsError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
