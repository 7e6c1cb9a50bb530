namespace Elrevia.Vcl.Mask {
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using Elrevia.Vcl;
    
    
    /// <summary>
    /// Represents the Delphi class EDBEditError.
    /// </summary>
    public partial class EDBEditError : System.Exception {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EDBEditError"/> class.
        /// </summary>
        public EDBEditError() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EDBEditError"/> class.
        /// </summary>
        /// <param name="message">Message</param>
        public EDBEditError(string message) : 
                base(message) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EDBEditError"/> class.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        public EDBEditError(string message, System.Exception innerException) : 
                base(message, innerException) {
        }
        
        /// <summary>
        /// These static members take a class reference as Self and pass it to shared helpers, so
        /// the created exception's class comes from Self.
        /// </summary>
        public static System.Exception CreateFmt(EDBEditError.rj Self, [In()] string Msg, [In()] params object[] Args) {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), Msg, Args);
        }
        
        public static System.Exception CreateHelp(EDBEditError.rj Self, [In()] string Msg, [In()] int AHelpContext) {
            // Same as CreateFmt but attaches a help context instead of format arguments.
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), Msg, AHelpContext);
        }
        
        public static System.Exception CreateFmtHelp(EDBEditError.rj Self, [In()] string Msg, [In()] object[] Args, [In()] int AHelpContext) {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), Msg, Args, AHelpContext);
        }
        
        /// <summary>
        /// Hides the base HResult with a method that reads the value through the shared exception
        /// helper.
        /// </summary>
        public int HResult() {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
        }
        
        public void Free() {
            // Free goes through the shared object helper; the exception stays usable by managed
            // code.
            Elrevia.Delphi.System.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.System.TAliasTypeAttribute(typeof(Elrevia.Delphi.System.TClass))]
        public Elrevia.Delphi.System.__na21253d601aa31a4612b438b ClassType() {
            return Elrevia.Delphi.System.TObjectHelper.ClassType(this);
        }
        
        public static string ClassName(EDBEditError.rj Self) {
            return Elrevia.Delphi.System.TObjectHelper.ClassName(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)));
        }
        
        public static bool ClassNameIs(EDBEditError.rj Self, [In()] string Name) {
            return Elrevia.Delphi.System.TObjectHelper.ClassNameIs(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), Name);
        }
        
        [return: Elrevia.Delphi.System.TAliasTypeAttribute(typeof(Elrevia.Delphi.System.TClass))]
        public static Elrevia.Delphi.System.__na21253d601aa31a4612b438b ClassParent(EDBEditError.rj Self) {
            return Elrevia.Delphi.System.TObjectHelper.ClassParent(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)));
        }
        
        public static System.Type ClassInfo(EDBEditError.rj Self) {
            return Elrevia.Delphi.System.TObjectHelper.ClassInfo(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)));
        }
        
        public static bool InheritsFrom(EDBEditError.rj Self, Elrevia.Delphi.System.__na21253d601aa31a4612b438b AClass) {
            return Elrevia.Delphi.System.TObjectHelper.InheritsFrom(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), AClass);
        }
        
        public static System.Reflection.MemberInfo MethodAddress(EDBEditError.rj Self, [In()] string AName) {
            return Elrevia.Delphi.System.TObjectHelper.MethodAddress(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), AName);
        }
        
        public static string MethodName(EDBEditError.rj Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.System.TObjectHelper.MethodName(((Elrevia.Delphi.System.__na21253d601aa31a4612b438b)(Self)), ACode);
        }
        
        /// <summary>
        /// Field and message lookups go through the shared object helper keyed on this instance.
        /// </summary>
        public object FieldAddress([In()] string AName) {
            return Elrevia.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
