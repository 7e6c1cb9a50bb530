/*
 * Holds a class reference together with its type's assembly-qualified name, so the reference can
 * be cleared and later rebuilt by name. The constructor records both. GetClassRef resolves the
 * class from the name through Type.GetType whenever the reference is null. SetClassRef accepts a
 * new class only if no class is held or the new one matches the current one, and the remaining
 * members pass through to TObjectHelper.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security;
using System.Resources;
using SYSUTILS = Elrevia.Vcl.Units.SysUtils;
using CONSTS = Elrevia.Vcl.Units.RTLConsts;
using CLASSES = Elrevia.Vcl.Units.Classes;
using COMPATIBILITY = Elrevia.Vcl.Units.Compatibility;

namespace Elrevia.Vcl {
  internal partial class t {
    /// <summary>
    /// Captured from the class's type info at construction and kept when FClassRef is later set to
    /// null; GetClassRef resolves the class from this name.
    /// </summary>
    string FQualifiedName;
    public t(TClass AClassRef) : base() {
      FClassRef = AClassRef;
      FQualifiedName = TObjectHelper.ClassInfo(FClassRef).AssemblyQualifiedName;
    }
    public bool ClassRefValid() {
      bool result = false;
      result = FClassRef != null;
      return result;
    }
    public TClass GetClassRef() {
      TClass result = null;
      // A null reference, for example after SetClassRef(null), is rebuilt by looking up the stored
      // name and turning that type's handle into a TClass. The result is cached for later calls.
      if (FClassRef == null)
      {
        FClassRef = Elrevia.Delphi.Units.System.ClassFromTypeHandle(Type.GetType(FQualifiedName, false).TypeHandle);
      }
      result = FClassRef;
      return result;
    }
    public void SetClassRef(TClass Value) {
      // Assigning the same class again, assigning null, or assigning any class while none is held
      // all succeed. The duplicate-class error is raised only when a different non-null class
      // would replace a held one; it is formatted with the new class's name and built with
      // EFilerError's metaclass.
      if ((Value != null) && (FClassRef != null) && (!System.Object.Equals(Value, FClassRef)))
        throw EStreamError.CreateFmt(EFilerError.EFilerErrorMeta.Instance as EStreamError.EStreamErrorMeta, Elrevia.Delphi.Units.System.ResourceString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateClass"), new object[]{TObjectHelper.ClassName(Value)});
      this.FClassRef = Value;
    }
    public void Free() {
      TObjectHelper.Free(this);
    }
    public TClass ClassType() {
      TClass result = null;
      result = TObjectHelper.ClassType(this);
      return result;
    }
    [TMethod(4)]
    public static string ClassName(t.tMeta Self) {
      string result = null;
      result = TObjectHelper.ClassName(Self);
      return result;
    }
    [TMethod(4)]
    public static bool ClassNameIs(t.tMeta Self, string Name) {
      bool result = false;
      result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    [TMethod(4)]
    public static TClass ClassParent(t.tMeta Self) {
      TClass result = null;
      result = TObjectHelper.ClassParent(Self);
      return result;
    }
    [TMethod(4)]
    public static Type ClassInfo(t.tMeta Self) {
      Type result = null;
      result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    [TMethod(4)]
    public static bool InheritsFrom(t.tMeta Self, TClass AClass) {
      bool result = false;
      result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    [TMethod(4)]
    public static MemberInfo MethodAddress(t.tMeta Self, string AName) {
      MemberInfo result = null;
      result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    [TMethod(4)]
    public static string MethodName(t.tMeta Self, MemberInfo ACode) {
      string result = null;
      result = TObjectHelper.MethodName(Self, ACode);
      return result;
    }
    public object FieldAddress(string AName) {
      object result = null;
      result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    static t() 
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }
    public t() : base() {
    }
  }
}
