/*
 * Defines an exception type that also carries Delphi object-style members. Static members take a
 * class reference Self, cast it to Elrevia.Delphi.ClassReference and forward to ExceptionHelper or
 * TObjectHelper. Instance members pass this to TObjectHelper instead. The type keeps no state
 * beyond what System.Exception holds, so every result comes from those helpers.
 */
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
        /// Builds an exception from a format string and its arguments through
        /// ExceptionHelper.CreateFmt and returns it without throwing, so a caller that wants it
        /// raised must throw the result. Args is a params array, so a call with no arguments passes
        /// an empty array.
        /// </summary>
        public static System.Exception CreateFmt(EDBEditError.rj Self, [In()] string Msg, [In()] params object[] Args) {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(((Elrevia.Delphi.ClassReference)(Self)), Msg, Args);
        }
        
        /// <summary>
        /// Pairs the message with a help context number. Like CreateFmt, the exception is only
        /// returned, not thrown.
        /// </summary>
        public static System.Exception CreateHelp(EDBEditError.rj Self, [In()] string Msg, [In()] int AHelpContext) {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(((Elrevia.Delphi.ClassReference)(Self)), Msg, AHelpContext);
        }
        
        /// <summary>
        /// Combines the format and help variants. Unlike CreateFmt, Args is a plain array here, so
        /// callers must build it explicitly.
        /// </summary>
        public static System.Exception CreateFmtHelp(EDBEditError.rj Self, [In()] string Msg, [In()] object[] Args, [In()] int AHelpContext) {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(((Elrevia.Delphi.ClassReference)(Self)), Msg, Args, AHelpContext);
        }
        
        public int HResult() {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
        }
        
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Instance counterpart of the static class queries below. It passes this, not a class
        /// reference, and the attribute tags the result as a TClass alias.
        /// </summary>
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// ClassName, ClassNameIs, ClassParent, ClassInfo and InheritsFrom all cast Self the same
        /// way, so each answers about whatever class reference the caller passes, not about an
        /// instance.
        /// </summary>
        public static string ClassName(EDBEditError.rj Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(((Elrevia.Delphi.ClassReference)(Self)));
        }
        
        public static bool ClassNameIs(EDBEditError.rj Self, [In()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(((Elrevia.Delphi.ClassReference)(Self)), Name);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(EDBEditError.rj Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(((Elrevia.Delphi.ClassReference)(Self)));
        }
        
        public static System.Type ClassInfo(EDBEditError.rj Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(((Elrevia.Delphi.ClassReference)(Self)));
        }
        
        public static bool InheritsFrom(EDBEditError.rj Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(((Elrevia.Delphi.ClassReference)(Self)), AClass);
        }
        
        /// <summary>
        /// Both lookups go through the class reference Self and trade names for
        /// System.Reflection.MemberInfo values. The lookup rules themselves belong to
        /// TObjectHelper.
        /// </summary>
        public static System.Reflection.MemberInfo MethodAddress(EDBEditError.rj Self, [In()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(((Elrevia.Delphi.ClassReference)(Self)), AName);
        }
        
        public static string MethodName(EDBEditError.rj Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(((Elrevia.Delphi.ClassReference)(Self)), ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Message is passed by ref, so TObjectHelper.Dispatch can replace the object the caller
        /// holds.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
