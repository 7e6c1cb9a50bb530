/*
 * Declares an exception type that joins System.Exception with Delphi-style helpers. The usual
 * three constructors pass the message and inner exception to the base class. The static Create
 * factories forward to ExceptionHelper, and the object-model members forward to TObjectHelper.
 * Static members take the HiddenExceptionMetaclass reference as Self, so the helper is told which
 * class to build or inspect.
 */
using System;
using System.Reflection;
using Elrevia.Delphi;
using _di_TClass = System.Type;

namespace Elrevia.Vcl
{
internal partial class HiddenException : Exception
{
    /// <summary>
    /// The parameterless constructor leaves the message to the base Exception default.
    /// </summary>
    public HiddenException() {
    }

    public HiddenException(string message) : base(message) {
    }

    public HiddenException(string message, Exception innerException) : base(message, innerException) {
    }

    /// <summary>
    /// The factories are declared to return Exception rather than HiddenException, so callers that
    /// need the concrete type must cast the result.
    /// </summary>
    [TMethodAttribute(4)]
    public static Exception CreateFmt(HiddenExceptionMetaclass Self, string Msg, params object[] Args) {
        return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [TMethodAttribute(4)]
    public static Exception CreateHelp(HiddenExceptionMetaclass Self, string Msg, int AHelpContext) {
        return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    /// <summary>
    /// Args is a plain array here rather than params because AHelpContext follows it, and C# allows
    /// params only on the last parameter, so callers pass an explicit array such as new object[] {
    /// 3 }.
    /// </summary>
    [TMethodAttribute(4)]
    public static Exception CreateFmtHelp(HiddenExceptionMetaclass Self, string Msg, object[] Args, int AHelpContext) {
        return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }

    [TMethodAttribute(4)]
    public static Exception CreateRes(HiddenExceptionMetaclass Self, string Msg) {
        return ExceptionHelper.CreateRes(Self, Msg);
    }

    [TMethodAttribute(4)]
    public static Exception CreateResFmt(HiddenExceptionMetaclass Self, string Msg, params object[] Args) {
        return ExceptionHelper.CreateResFmt(Self, Msg, Args);
    }

    /// <summary>
    /// Free and the members after it forward this instance, or the Self metaclass, to TObjectHelper
    /// in the same way as DdeItem.
    /// </summary>
    public void Free() {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
        return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4)]
    public static string ClassName(HiddenExceptionMetaclass Self) {
        return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4)]
    public static bool ClassNameIs(HiddenExceptionMetaclass Self, string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4)][return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(HiddenExceptionMetaclass Self) {
        return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4)]
    public static _di_TClass ClassInfo(HiddenExceptionMetaclass Self) {
        return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4)]
    public static bool InheritsFrom(HiddenExceptionMetaclass Self, ClassReference AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(HiddenExceptionMetaclass Self, string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4)]
    public static string MethodName(HiddenExceptionMetaclass Self, MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }
}

}
