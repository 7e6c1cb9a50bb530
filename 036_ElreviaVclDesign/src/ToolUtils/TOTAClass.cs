/*
 * TOTAClass is a base object that keeps a list of notifier interfaces, created in its constructor
 * and exposed read-only through NotifyList. It implements IImplementation by returning itself from
 * GetInstance. Like the other types here, it forwards its object helpers to TObjectHelper and
 * forces Unit's static constructor to run before first use.
 */
namespace Elrevia.Vcl.Design.ToolUtils
{
  using Elrevia.Delphi;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Design.DesignIntf;
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  
  public partial class TOTAClass : IImplementation
  {
    /// <summary>
    /// Created once per instance and never reassigned here, so NotifyList returns the same list for
    /// the object's whole life.
    /// </summary>
    protected internal IInterfaceList FNotifyList;
    
    protected internal object GetInstance() 
    {
      return this;
    }
    
    /// <summary>
    /// Explicit interface member that delegates to the protected GetInstance, so interface callers
    /// and subclasses both get the object itself.
    /// </summary>
    object IImplementation.GetInstance()
    {
      return this.GetInstance();
    }
    
    static TOTAClass()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public TOTAClass() : 
        base()
    {
      // The new TInterfaceList is held only through its IInterfaceList interface.
      FNotifyList = ((object)new TInterfaceList()) as IInterfaceList;
    }
    
    [Browsable(false)]
    public IInterfaceList NotifyList
    {
      get
      {
        return FNotifyList;
      }
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TMetaClass Self)
    {
      return TObjectHelper.ClassName(((ClassReference)(Self)));
    }
    
    public static bool ClassNameIs(TMetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static ClassReference ClassParent(TMetaClass Self)
    {
      return TObjectHelper.ClassParent(((ClassReference)(Self)));
    }
    
    public static Type ClassInfo(TMetaClass Self)
    {
      return TObjectHelper.ClassInfo(((ClassReference)(Self)));
    }
    
    public static bool InheritsFrom(TMetaClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
    }
    
    public static MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
    }
    
    public static string MethodName(TMetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
    }
    
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
