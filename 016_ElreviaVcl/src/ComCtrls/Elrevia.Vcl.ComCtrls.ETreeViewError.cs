/*
 * Defines an Exception subclass whose extra members all forward to shared helpers. The static
 * CreateFmt, CreateHelp and CreateFmtHelp factories pass the message, format arguments and help
 * context to ExceptionHelper. The class-inspection, dispatch and Free members pass this instance
 * or Self to TObjectHelper. The type keeps no state beyond what Exception holds, so any change in
 * behaviour belongs in those helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi;
using System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ComCtrls {
    public partial class ETreeViewError : Exception {
        #region Methods
        /// <summary>
        /// Args is a params array, so callers may list format arguments inline. The returned
        /// Exception is built by ExceptionHelper and is not thrown here.
        /// </summary>
        public static Exception CreateFmt(oa Self, [In] string Msg, [In] params object[] Args) {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        public static Exception CreateHelp(oa Self, [In] string Msg, int AHelpContext) {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        public static Exception CreateFmtHelp(oa Self, [In] string Msg, [In] object[] Args, int AHelpContext) {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        public int HResult() {
            return ExceptionHelper.HResult(this);
        }
        public void Free() {
            TObjectHelper.Free(this);
        }
        /// <summary>
        /// The attribute marks the returned ClassReference as standing for TClass.
        /// </summary>
        [return: TAliasTypeAttribute(typeof(TClass))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(oa Self) {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(oa Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: TAliasTypeAttribute(typeof(TClass))]
        public static ClassReference ClassParent(oa Self) {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(oa Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(oa Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(oa Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(oa Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion
        /// <summary>
        /// Forces the class constructor of Unit to run before any member of this type is used. The
        /// runtime runs a class constructor at most once, so later calls have no further effect.
        /// </summary>
        static ETreeViewError() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /// <summary>
        /// The three constructors only forward to the matching Exception constructors.
        /// </summary>
        public ETreeViewError() : base() {
        }
        public ETreeViewError(String message) : base(message) {
        }
        public ETreeViewError(String message, Exception innerException) : base(message, innerException) {
        }
    }
}
