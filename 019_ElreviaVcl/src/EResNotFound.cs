/*
 * Declares an exception type for the Elrevia.Vcl.Classes unit with no logic of its own. The static
 * Create* factories give ExceptionHelper a Self value of type EResNotFound.jq together with a
 * message, format arguments or a help context. The class-query members, Free, FieldAddress and
 * Dispatch forward Self or this to TObjectHelper. Every wrapper returns what the helper returns,
 * with nothing checked or changed here.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class EResNotFound : Exception
    {
        /// <summary>
        /// Produces an exception from a format string and its arguments without throwing it, so the
        /// caller must throw the returned value. It is typed as Exception rather than EResNotFound.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmt(EResNotFound.jq Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateHelp(EResNotFound.jq Self, [In] string Msg, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return exception;
        }

        /// <summary>
        /// Here Args is a normal array, not params, since AHelpContext follows it and a params
        /// array must be the final parameter.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmtHelp(EResNotFound.jq Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateRes(EResNotFound.jq Self, [In] string Msg)
        {
            Exception exception = ExceptionHelper.CreateRes(Self, Msg);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateResFmt(EResNotFound.jq Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return exception;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassType(this);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static string ClassName(EResNotFound.jq Self)
        {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(EResNotFound.jq Self, [In] string Name)
        {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EResNotFound.jq Self)
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassParent(Self);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static Type ClassInfo(EResNotFound.jq Self)
        {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(EResNotFound.jq Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(EResNotFound.jq Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4)]
        public static string MethodName(EResNotFound.jq Self, System.Reflection.MemberInfo ACode)
        {
            string result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        /// <summary>
        /// An instance member like ClassType, Free and Dispatch: it passes this rather than a Self
        /// value, and returns TObjectHelper's result for the given name as a plain object.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        /// <summary>
        /// Because Message is a ref parameter, any object TObjectHelper stores in it replaces the
        /// caller's variable.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// RunClassConstructor triggers the Units.Classes type initializer if it has not yet run.
        /// Doing so in this static constructor orders it before any instance of this type is
        /// created or any static member is first used.
        /// </summary>
        static EResNotFound()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        public EResNotFound()
        {
        }

        public EResNotFound(string message) : base(message)
        {
        }

        public EResNotFound(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
