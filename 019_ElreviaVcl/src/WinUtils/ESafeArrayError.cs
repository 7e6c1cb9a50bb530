/*
 * Models errors from safe array operations. ESafeArrayError derives from System.Exception and
 * stores an HRESULT-tagged code in FErrorCode, which ErrorCode exposes. ESafeArrayBoundsError and
 * ESafeArrayLockedError pass an HRESULT and a message to a two-argument ESafeArrayError
 * constructor, and otherwise use the plain exception constructors. The static CreateFmt,
 * CreateHelp and CreateFmtHelp methods hand off to ExceptionHelper and return the exception it
 * builds instead of throwing it. Every class forces the class constructor of Unit to run before
 * first use.
 */
namespace Elrevia.Vcl.WinUtils {
    internal class ESafeArrayBoundsError : ESafeArrayError {
        static ESafeArrayBoundsError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        /// <summary>
        /// AResult is the HRESULT for the bounds failure. AMessage carries an empty-string default
        /// value through DefaultParameterValue.
        /// </summary>
        public ESafeArrayBoundsError([Elrevia.Vcl.Windows.HRESULT] int AResult, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue("")] string AMessage) : base(AResult, AMessage) {
        }
        public ESafeArrayBoundsError() : base() {
        }
        public ESafeArrayBoundsError(string message) : base(message) {
        }
        public ESafeArrayBoundsError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
    internal partial class ESafeArrayError : System.Exception {
        /// <summary>
        /// Stays 0 until it is set, either through ErrorCode or by a constructor that receives an
        /// HRESULT.
        /// </summary>
        internal int FErrorCode;
        [System.ComponentModel.BrowsableAttribute(false)]
        public int ErrorCode {
            [return: Elrevia.Vcl.Windows.HRESULT]
            get => FErrorCode;
            [param: Elrevia.Vcl.Windows.HRESULT]
            set => FErrorCode = value;
        }
        /// <summary>
        /// Returns the exception from ExceptionHelper without throwing it, so the caller must write
        /// throw on the result.
        /// </summary>
        public static System.Exception CreateFmt(jc Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params object[] Args) => Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
        public static System.Exception CreateHelp(jc Self, [System.Runtime.InteropServices.In] string Msg, int AHelpContext) => Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        public static System.Exception CreateFmtHelp(jc Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] object[] Args, int AHelpContext) => Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        /// <summary>
        /// Delegates to ExceptionHelper with this instance. The value reported may therefore differ
        /// from FErrorCode unless ExceptionHelper reads that field.
        /// </summary>
        public int HResult() => Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
        /// <summary>
        /// These members only forward to TObjectHelper and add no behaviour.
        /// </summary>
        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
        public static string ClassName(jc Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(jc Self, [System.Runtime.InteropServices.In] string Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(jc Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(jc Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(jc Self, Elrevia.Delphi.ClassReference AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(jc Self, [System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(jc Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        static ESafeArrayError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public ESafeArrayError() : base() {
        }
        public ESafeArrayError(string message) : base(message) {
        }
        public ESafeArrayError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
    internal class ESafeArrayLockedError : ESafeArrayError {
        static ESafeArrayLockedError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        /// <summary>
        /// Mirrors ESafeArrayBoundsError: an HRESULT plus an optional message, with no state of its
        /// own.
        /// </summary>
        public ESafeArrayLockedError([Elrevia.Vcl.Windows.HRESULT] int AResult, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue("")] string AMessage) : base(AResult, AMessage) {
        }
        public ESafeArrayLockedError() : base() {
        }
        public ESafeArrayLockedError(string message) : base(message) {
        }
        public ESafeArrayLockedError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
