/*
 * Declares an exception type for the Elrevia.Vcl.Classes unit whose members are thin forwarders.
 * CreateFmt, CreateHelp, CreateFmtHelp, CreateRes and CreateResFmt take a Self value of type
 * EOutOfResources.ju and pass it, with the message and extra data, to ExceptionHelper. The
 * class-query members, Free and Dispatch go to TObjectHelper. Each one returns the helper's result
 * unchanged and adds no validation.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public partial class EOutOfResources : Exception
    {
        /// <summary>
        /// The factory only builds and returns the exception; nothing is thrown here, so the caller
        /// decides whether to throw it. The result is typed as Exception.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmt(EOutOfResources.ju Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateHelp(EOutOfResources.ju Self, [In] string Msg, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return exception;
        }

        /// <summary>
        /// Because AHelpContext follows Args, Args cannot be a params array, which must come last.
        /// Callers build the array themselves, unlike with CreateFmt and CreateResFmt.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmtHelp(EOutOfResources.ju Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            Exception exception = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateRes(EOutOfResources.ju Self, [In] string Msg)
        {
            Exception exception = ExceptionHelper.CreateRes(Self, Msg);
            return exception;
        }

        [TMethod(4)]
        public static Exception CreateResFmt(EOutOfResources.ju Self, [In] string Msg, [In] params object[] Args)
        {
            Exception exception = ExceptionHelper.CreateResFmt(Self, Msg, Args);
            return exception;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// This is an instance method working on this, while ClassName, ClassParent and the other
        /// static queries need a Self value of the nested ju type.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassType(this);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static string ClassName(EOutOfResources.ju Self)
        {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4)]
        public static bool ClassNameIs(EOutOfResources.ju Self, [In] string Name)
        {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EOutOfResources.ju Self)
        {
            ClassReference __na21253d601aa31a4612b438b2 = TObjectHelper.ClassParent(Self);
            return __na21253d601aa31a4612b438b2;
        }

        [TMethod(4)]
        public static Type ClassInfo(EOutOfResources.ju Self)
        {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4)]
        public static bool InheritsFrom(EOutOfResources.ju Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(EOutOfResources.ju Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4)]
        public static string MethodName(EOutOfResources.ju Self, System.Reflection.MemberInfo ACode)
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
        /// The ref parameter lets TObjectHelper replace the caller's Message object, and the caller
        /// sees that new value after the call.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// RunClassConstructor makes sure the Units.Classes type initializer has run, and it never
        /// runs more than once. Placing the call here forces it before any instance or static
        /// member of this type is first used.
        /// </summary>
        static EOutOfResources()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        public EOutOfResources()
        {
        }

        public EOutOfResources(string message) : base(message)
        {
        }

        public EOutOfResources(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
