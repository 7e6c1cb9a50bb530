/*
 * Defines the exception types raised for variant failures, rooted at EVariantError, which derives
 * from System.Exception. EVariantError also carries Delphi-style object members that only forward
 * to ExceptionHelper and TObjectHelper; the static ones take the class reference as an explicit
 * Self argument, so they work without an instance. Each type's static constructor makes the
 * runtime run Unit's type initializer before that type is first used. The subclasses add nothing
 * but the three standard constructors, so a handler for a base type also catches every type below
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi;
using dm = Elrevia.Delphi.ClassReference;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Variants
{

 public partial class EVariantError : Exception
 {
    /// <summary>
    /// Builds an exception from a format string and arguments for the class given in Self. The
    /// exception object is returned to the caller rather than thrown by this method, so the caller
    /// must throw it.
    /// </summary>
    public static Exception CreateFmt(dm Self, [In] string Msg, [In] params object[] Args) { return ExceptionHelper.CreateFmt(Self, Msg, Args); }
    /// <summary>
    /// AHelpContext is handed to ExceptionHelper unchanged along with the message.
    /// </summary>
    public static Exception CreateHelp(dm Self, [In] string Msg, int AHelpContext) { return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
    public static Exception CreateFmtHelp(dm Self, [In] string Msg, [In] object[] Args, int AHelpContext) { return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
    /// <summary>
    /// This is a method, not the HResult property inherited from Exception. It takes its value from
    /// ExceptionHelper, applied to this instance.
    /// </summary>
    public int HResult() { return ExceptionHelper.HResult(this); }
    public void Free() { TObjectHelper.Free(this); }
    /// <summary>
    /// dm and TClass both alias ClassReference, so the (TClass)Self casts below change no value;
    /// the attribute only records the alias for the return type.
    /// </summary>
    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() { return TObjectHelper.ClassType(this); }
    /// <summary>
    /// Static members like this one take the class reference as Self in place of this, so they can
    /// be asked of a class with no live object.
    /// </summary>
    public static string ClassName(dm Self) { return TObjectHelper.ClassName((TClass)Self); }
    public static bool ClassNameIs(dm Self, [In] string Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(dm Self) { return TObjectHelper.ClassParent((TClass)Self); }
    public static System.Type ClassInfo(dm Self) { return TObjectHelper.ClassInfo((TClass)Self); }
    /// <summary>
    /// True when the class in Self descends from AClass, as decided by TObjectHelper.
    /// </summary>
    public static bool InheritsFrom(dm Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }
    /// <summary>
    /// Looks a method up by name and returns reflection MemberInfo in place of a code address;
    /// MethodName maps such a member back to its name.
    /// </summary>
    public static System.Reflection.MemberInfo MethodAddress(dm Self, [In] string AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }
    public static string MethodName(dm Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }
    public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
    /// <summary>
    /// Message is passed by ref, so TObjectHelper can replace the caller's message object.
    /// </summary>
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    /// <summary>
    /// RuntimeHelpers.RunClassConstructor runs Unit's static constructor at most once per
    /// application domain. Repeating the call in every subclass costs nothing after the first run
    /// and ensures Unit is ready whichever exception type is touched first.
    /// </summary>
    static EVariantError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    /// <summary>
    /// Each constructor passes straight to System.Exception, so Message and InnerException behave
    /// as in any .NET exception.
    /// </summary>
    public EVariantError() :  base() { }
    public EVariantError(string message) : base(message) { }
    public EVariantError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantInvalidOpError : EVariantError
 {
    /// <summary>
    /// Invalid operations form their own branch: catching EVariantInvalidOpError also catches the
    /// null-operation and invoke errors below.
    /// </summary>
    static EVariantInvalidOpError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantInvalidOpError() :  base() { }
    public EVariantInvalidOpError(string message) : base(message) { }
    public EVariantInvalidOpError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantInvalidNullOpError : EVariantInvalidOpError
 {
    /// <summary>
    /// Sits under EVariantInvalidOpError, so handlers for that type or for EVariantError also
    /// receive it.
    /// </summary>
    static EVariantInvalidNullOpError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantInvalidNullOpError() :  base() { }
    public EVariantInvalidNullOpError(string message) : base(message) { }
    public EVariantInvalidNullOpError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantInvalidInvokeError : EVariantInvalidOpError
 {
    /// <summary>
    /// A second child of EVariantInvalidOpError, beside EVariantInvalidNullOpError.
    /// </summary>
    static EVariantInvalidInvokeError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantInvalidInvokeError() :  base() { }
    public EVariantInvalidInvokeError(string message) : base(message) { }
    public EVariantInvalidInvokeError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantInvalidArgError : EVariantError
 {
    /// <summary>
    /// Derives from EVariantError directly, so catching EVariantInvalidOpError does not catch it.
    /// </summary>
    static EVariantInvalidArgError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantInvalidArgError() :  base() { }
    public EVariantInvalidArgError(string message) : base(message) { }
    public EVariantInvalidArgError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantInvalidVarTypeError : EVariantError
 {
    /// <summary>
    /// A direct child of EVariantError, outside both the operation and cast branches.
    /// </summary>
    static EVariantInvalidVarTypeError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantInvalidVarTypeError() :  base() { }
    public EVariantInvalidVarTypeError(string message) : base(message) { }
    public EVariantInvalidVarTypeError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantTypeCastError : EVariantError
 {
    /// <summary>
    /// Roots the cast branch: the null-cast and overflow errors below derive from it.
    /// </summary>
    static EVariantTypeCastError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantTypeCastError() :  base() { }
    public EVariantTypeCastError(string message) : base(message) { }
    public EVariantTypeCastError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantTypeNullCastError : EVariantTypeCastError
 {
    /// <summary>
    /// Derives from EVariantTypeCastError, so one handler for cast failures also takes this null
    /// case.
    /// </summary>
    static EVariantTypeNullCastError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantTypeNullCastError() :  base() { }
    public EVariantTypeNullCastError(string message) : base(message) { }
    public EVariantTypeNullCastError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantTypeCastOverflowError : EVariantTypeCastError
 {
    /// <summary>
    /// Also under EVariantTypeCastError; catch it before its parent when overflow needs separate
    /// handling, since C# reports an error if a base-type catch comes first.
    /// </summary>
    static EVariantTypeCastOverflowError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantTypeCastOverflowError() :  base() { }
    public EVariantTypeCastOverflowError(string message) : base(message) { }
    public EVariantTypeCastOverflowError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantIsEmptyError : EVariantError
 {
    /// <summary>
    /// A direct child of EVariantError with no subclasses here.
    /// </summary>
    static EVariantIsEmptyError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantIsEmptyError() :  base() { }
    public EVariantIsEmptyError(string message) : base(message) { }
    public EVariantIsEmptyError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantArrayError : EVariantError
 {
    /// <summary>
    /// Roots the array branch: EVariantNotAnArrayError, EVariantIsAnArrayError,
    /// EVariantArrayCreateError and EVariantArrayInvalidDim all derive from it.
    /// </summary>
    static EVariantArrayError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantArrayError() :  base() { }
    public EVariantArrayError(string message) : base(message) { }
    public EVariantArrayError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantNotAnArrayError : EVariantArrayError
 {
    /// <summary>
    /// Array-branch member; caught by handlers for EVariantArrayError or EVariantError.
    /// </summary>
    static EVariantNotAnArrayError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantNotAnArrayError() :  base() { }
    public EVariantNotAnArrayError(string message) : base(message) { }
    public EVariantNotAnArrayError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantIsAnArrayError : EVariantArrayError
 {
    /// <summary>
    /// Array-branch member alongside EVariantNotAnArrayError.
    /// </summary>
    static EVariantIsAnArrayError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantIsAnArrayError() :  base() { }
    public EVariantIsAnArrayError(string message) : base(message) { }
    public EVariantIsAnArrayError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantArrayCreateError : EVariantArrayError
 {
    /// <summary>
    /// Array-branch member; like its siblings it adds only constructors.
    /// </summary>
    static EVariantArrayCreateError() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantArrayCreateError() :  base() { }
    public EVariantArrayCreateError(string message) : base(message) { }
    public EVariantArrayCreateError(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantArrayInvalidDim : EVariantArrayError
 {
    /// <summary>
    /// The last array-branch member.
    /// </summary>
    static EVariantArrayInvalidDim() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantArrayInvalidDim() :  base() { }
    public EVariantArrayInvalidDim(string message) : base(message) { }
    public EVariantArrayInvalidDim(string message, Exception innerException) : base(message, innerException) { }
 }

 public partial class EVariantTooManyCustomTypes : EVariantError
 {
    /// <summary>
    /// A direct child of EVariantError, caught only by handlers for its own type, EVariantError or
    /// Exception.
    /// </summary>
    static EVariantTooManyCustomTypes() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

    public EVariantTooManyCustomTypes() :  base() { }
    public EVariantTooManyCustomTypes(string message) : base(message) { }
    public EVariantTooManyCustomTypes(string message, Exception innerException) : base(message, innerException) { }
 }

} // End of namespace Elrevia.Vcl.Variants
