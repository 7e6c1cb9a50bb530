/*
 * Groups an int field, a handle field and three TList fields for a DDE unit, and releases them
 * through IDisposable. The constructor creates all three lists, and Dispose calls FreeResources at
 * most once after a successful run. The remaining members forward to TObjectHelper like the other
 * classes.
 */
using System;
using System.Reflection;
using System.Security.Permissions;
using Elrevia.Delphi;
using _di_TClass = System.Type;

namespace Elrevia.Vcl
{
[TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
public partial class TDdeResources : System.IDisposable
{
    ///<summary> Create the class instance. </summary>
    public TDdeResources() {
        // The lists are created up front, so code reaching them after construction need not test
        // them for null.
        FStrings = new TList();
        FConvHandles = new TList();
        FCliItems = new TList();
    }
    public virtual void Dispose() {
        // Disposed_ makes a second Dispose do nothing. It is set only after FreeResources returns,
        // so if that call throws, the flag stays false, finalization is not suppressed and a later
        // Dispose tries again.
        if (!Disposed_) {
            FreeResources();
            System.GC.SuppressFinalize(this);
            Disposed_ = true;
        }
    }
    public void Free() {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
        return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4)]
    public static string ClassName(DdeResourcesClass Self) {
        return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4)]
    public static bool ClassNameIs(DdeResourcesClass Self, string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4)][return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(DdeResourcesClass Self) {
        return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4)]
    public static _di_TClass ClassInfo(DdeResourcesClass Self) {
        return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4)]
    public static bool InheritsFrom(DdeResourcesClass Self, ClassReference AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(DdeResourcesClass Self, string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4)]
    public static string MethodName(DdeResourcesClass Self, MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }
    internal int FInstance = default(int);
    internal IntPtr FAppName = default(IntPtr);
    internal Elrevia.Vcl.TList FStrings = default(Elrevia.Vcl.TList);
    internal Elrevia.Vcl.TList FConvHandles = default(Elrevia.Vcl.TList);
    internal Elrevia.Vcl.TList FCliItems = default(Elrevia.Vcl.TList);
    /// <summary>
    /// Disposed_ is protected internal, so an override of the virtual Dispose can check or share
    /// the same once-only flag.
    /// </summary>
    protected internal bool Disposed_ = default(bool);
}

}
