using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design {
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Proxies")]
    public partial class EProxyError : System.Exception {

        /// <summary>
        /// These factories build and return an exception without throwing it, so the caller must
        /// throw the result. Self selects the exception class, which lets subclasses share the
        /// factories.
        /// </summary>
        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Exception CreateFmt(ProxyErrorClass Self, [In] string Msg, [In] params object[] Args) {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Exception CreateHelp(ProxyErrorClass Self, [In] string Msg, int AHelpContext) {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        /// <summary>
        /// Args is not a params array here because the help context follows it, so the arguments
        /// must be passed as an explicit array.
        /// </summary>
        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Exception CreateFmtHelp(ProxyErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext) {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Exception CreateRes(ProxyErrorClass Self, [In] string Msg) {
            return ExceptionHelper.CreateRes(Self, Msg);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Exception CreateResFmt(ProxyErrorClass Self, [In] string Msg, [In] params object[] Args) {
            return ExceptionHelper.CreateResFmt(Self, Msg, Args);
        }

        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level helpers take the class as Self, so they work without an exception instance.
        /// </summary>
        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static string ClassName(ProxyErrorClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static bool ClassNameIs(ProxyErrorClass Self, [In] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ProxyErrorClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Type ClassInfo(ProxyErrorClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static bool InheritsFrom(ProxyErrorClass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Reflection.MemberInfo MethodAddress(ProxyErrorClass Self, [In] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static string MethodName(ProxyErrorClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the Proxies unit's static constructor, not DesignIntf's, before this type is used.
        /// The runtime runs it at most once.
        /// </summary>
        static EProxyError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Proxies).TypeHandle);
        }

        /// <summary>
        /// The three standard exception constructors let the type be created with no message, with
        /// a message, or with a message and an inner exception, like any System.Exception.
        /// </summary>
        public EProxyError() {
        }

        public EProxyError(string message) : base(message) {
        }

        public EProxyError(string message, System.Exception innerException) : base(message, innerException) {
        }

    }
}
