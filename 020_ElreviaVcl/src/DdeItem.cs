/*
 * Gives DdeItem the class-inspection and message-dispatch members of the Delphi object model, each
 * a one-line forward to TObjectHelper, and holds three raw fields. Instance members pass this,
 * while class-level members are static and take the class reference as an explicit Self argument.
 */
using System;
using System.Reflection;
using Elrevia.Delphi;
using _di_TClass = System.Type;

namespace Elrevia.Vcl
{
internal partial class DdeItem
{
    public void Free() {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
        return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level operations are static and take the DdeItemClass reference as Self, so they can
    /// be called without an instance.
    /// </summary>
    [TMethodAttribute(4)]
    public static string ClassName(DdeItemClass Self) {
        return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4)]
    public static bool ClassNameIs(DdeItemClass Self, string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4)][return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(DdeItemClass Self) {
        return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4)]
    public static _di_TClass ClassInfo(DdeItemClass Self) {
        return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4)]
    public static bool InheritsFrom(DdeItemClass Self, ClassReference AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(DdeItemClass Self, string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4)]
    public static string MethodName(DdeItemClass Self, MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// FConv, FFormat and FName start at zero and are public and writable, and nothing in this
    /// class assigns them.
    /// </summary>
    public IntPtr FConv = default(IntPtr);
    public uint FFormat = default(uint);
    public IntPtr FName = default(IntPtr);
}

}
