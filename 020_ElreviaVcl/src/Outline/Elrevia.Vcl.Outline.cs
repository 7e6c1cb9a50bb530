/*
 * Gives two classes a common set of object-style members by forwarding every call to
 * TObjectHelper: one is a plain class and the other derives from System.Exception, which also gets
 * formatted and help-context factories from ExceptionHelper. Instance members pass this to the
 * helper, while static members take the class as an explicit Self argument. Both static
 * constructors force the static constructor of Unit to run first, so whatever Unit initializes is
 * ready before either class is first touched.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Outline
{
    public partial class OutlineError
    {
        #region Destructor(Free)
        public void Free() => TObjectHelper.Free(this);
        #endregion

        #region ClassType
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        #endregion

        #region ClassName
        public static string ClassName(az Self) => TObjectHelper.ClassName(Self);
        #endregion

        #region ClassNameIs
        public static bool ClassNameIs(az Self, string Name) => TObjectHelper.ClassNameIs(Self, Name);
        #endregion

        #region ClassParent
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(az Self) => TObjectHelper.ClassParent(Self);
        #endregion

        #region ClassInfo
        public static Type ClassInfo(az Self) => TObjectHelper.ClassInfo(Self);
        #endregion

        #region InheritsFrom
        public static bool InheritsFrom(az Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        #endregion

        #region MethodAddress
        public static System.Reflection.MemberInfo MethodAddress(az Self, string AName) => TObjectHelper.MethodAddress(Self, AName);
        #endregion

        #region MethodName
        public static string MethodName(az Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        #endregion

        #region FieldAddress
        public object FieldAddress(string AName) => TObjectHelper.FieldAddress(this, AName);
        #endregion

        #region Dispatch
        /// <summary>
        /// The message is passed by reference so that the helper's handler can write a result back
        /// into the caller's variable.
        /// </summary>
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        #endregion

        /// <summary>
        /// RunClassConstructor returns at once if Unit's static constructor has already run, so
        /// both classes share a single initialization however many trigger it.
        /// </summary>
        static OutlineError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// Provides a stand-alone way to raise an error.
    /// </summary>
    public partial class EOutlineError : System.Exception
    {
        #region Constructors
        /// <summary>
        /// With no message given, Message falls back to the default text that System.Exception
        /// supplies.
        /// </summary>
        public EOutlineError()
        {
        }

        public EOutlineError(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception reachable through InnerException, so a wrapped error keeps
        /// its original stack and type.
        /// </summary>
        public EOutlineError(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion

        #region CreateFmt
        /// <summary>
        /// Returns the built exception instead of throwing it, so the caller has to throw the
        /// result for it to take effect.
        /// </summary>
        public static System.Exception CreateFmt(ba Self, string Msg, params object[] Args) => ExceptionHelper.CreateFmt(Self, Msg, Args);
        #endregion

        #region CreateHelp
        public static System.Exception CreateHelp(ba Self, string Msg, int AHelpContext) => ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        #endregion

        #region CreateFmtHelp
        /// <summary>
        /// Unlike CreateFmt, Args is not a params array here, so callers must pass an explicit
        /// object array ahead of the help context.
        /// </summary>
        public static System.Exception CreateFmtHelp(ba Self, string Msg, object[] Args, int AHelpContext) => ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        #endregion

        #region HResult
        public int HResult() => ExceptionHelper.HResult(this);
        #endregion

        #region Destructor(Free)
        public void Free() => TObjectHelper.Free(this);
        #endregion

        #region ClassType
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        #endregion

        #region ClassName
        public static string ClassName(ba Self) => TObjectHelper.ClassName(Self);
        #endregion

        #region ClassNameIs
        public static bool ClassNameIs(ba Self, string Name) => TObjectHelper.ClassNameIs(Self, Name);
        #endregion

        #region ClassParent
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(ba Self) => TObjectHelper.ClassParent(Self);
        #endregion

        #region ClassInfo
        public static Type ClassInfo(ba Self) => TObjectHelper.ClassInfo(Self);
        #endregion

        #region InheritsFrom
        public static bool InheritsFrom(ba Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        #endregion

        #region MethodAddress
        public static System.Reflection.MemberInfo MethodAddress(ba Self, string AName) => TObjectHelper.MethodAddress(Self, AName);
        #endregion

        #region MethodName
        public static string MethodName(ba Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        #endregion

        #region FieldAddress
        public object FieldAddress(string AName) => TObjectHelper.FieldAddress(this, AName);
        #endregion

        #region Dispatch
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        #endregion

        static EOutlineError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
