/*
 * Adapts a design-time ICompInfo to the IInteropCompInfo interface, so interop callers can read a
 * component's class name, name path, events and nested component info. Each interop member is an
 * explicit interface implementation that forwards to a protected internal method of the same name,
 * and that method calls the wrapped CompInfo. Results that are themselves interfaces are wrapped
 * again on the way out: event info in EventInfoAdapter, nested info in a new CompInfoAdapter and
 * the component handle in DesignObjectWrapper, so callers do not get the design-time objects
 * directly. The remaining members pass Delphi-style object services to TObjectHelper.
 */
using Elrevia.Delphi;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

namespace Elrevia.Vcl.Design
{
  #pragma warning disable 109, 114, 219, 429, 465, 628, 652, 693, 1717, 2002, 2014

  internal partial class CompInfoAdapter: IInteropCompInfo
  {
    /// <summary>
    /// The wrapped source for every call below. The constructor sets it, and each forwarding method
    /// dereferences it without a null check, so a null here shows up as a NullReferenceException on
    /// first use.
    /// </summary>
    internal ICompInfo CompInfo;
    
    /// <param name="Index">Integer</param>
    protected internal void ClearEvent(int Index)
    {
      CompInfo.ClearEvent(Index);
    }

    /// <summary>
    /// Explicit interface members like this one only forward, so any change in behaviour belongs in
    /// the protected internal method above it.
    /// </summary>
    void IInteropCompInfo.ClearEvent(int Index)
    {
      ClearEvent(Index);
    }
    
    /// <returns>string</returns>
    protected internal string GetClassName()
    {
      string Result = CompInfo.GetClassName();
      return Result;
    }

    string IInteropCompInfo.GetClassName()
    {
      return GetClassName();
    }
    
    /// <returns>integer</returns>
    protected internal int GetEventCount()
    {
      int Result = CompInfo.GetEventCount();
      return Result;
    }

    int IInteropCompInfo.GetEventCount()
    {
      return GetEventCount();
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>IInteropEventInfo</returns>
    protected internal IInteropEventInfo GetEventInfo(int Index)
    {
      // Every call builds a new EventInfoAdapter, and the inner result is not null-checked. A null
      // from CompInfo therefore gives an adapter whose EventInfo field is null, not a null return.
      IInteropEventInfo Result = new EventInfoAdapter(CompInfo.GetEventInfo(Index));
      return Result;
    }

    IInteropEventInfo IInteropCompInfo.GetEventInfo(int Index)
    {
      return GetEventInfo(Index);
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>string</returns>
    protected internal string GetEventName(int Index)
    {
      string Result = CompInfo.GetEventName(Index);
      return Result;
    }

    string IInteropCompInfo.GetEventName(int Index)
    {
      return GetEventName(Index);
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>string</returns>
    protected internal string GetEventValue(int Index)
    {
      string Result = CompInfo.GetEventValue(Index);
      return Result;
    }

    string IInteropCompInfo.GetEventValue(int Index)
    {
      return GetEventValue(Index);
    }
    
    /// <returns>IInteropDesignObject</returns>
    protected internal IInteropDesignObject GetComponentHandle()
    {
      IInteropDesignObject Result = default(IInteropDesignObject);
      IDesignObject designobj = CompInfo.GetComponentHandle();
      object supported;
      // Only design objects that also expose IDesignPersistent can be wrapped, because the wrapper
      // is built from the underlying Persistent. Any handle that Supports rejects makes the method
      // return null.
      bool persistableobj = SysUtils.Supports(designobj, typeof(IDesignPersistent).TypeHandle, out supported);
      if (persistableobj)
        Result = new DesignObjectWrapper((supported as IDesignPersistent).Persistent);
      else
        Result = null;
      
      return Result;
    }

    IInteropDesignObject IInteropCompInfo.GetComponentHandle()
    {
      return GetComponentHandle();
    }
    
    /// <returns>string</returns>
    protected internal string GetNamePath()
    {
      string Result = CompInfo.GetNamePath();
      return Result;
    }

    string IInteropCompInfo.GetNamePath()
    {
      return GetNamePath();
    }
    
    /// <returns>integer</returns>
    protected internal int GetSubInfoCount()
    {
      int Result = CompInfo.GetSubInfoCount();
      return Result;
    }

    int IInteropCompInfo.GetSubInfoCount()
    {
      return GetSubInfoCount();
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>IInteropCompInfo</returns>
    protected internal IInteropCompInfo GetSubInfo(int Index)
    {
      IInteropCompInfo Result = default(IInteropCompInfo);
      ICompInfo lSubInfo = CompInfo.GetSubInfo(Index);
      // Unlike GetEventInfo, a null sub-info is passed through as null instead of being wrapped. A
      // non-null one gets a new adapter on each call, so two calls for the same Index return
      // distinct objects.
      if (lSubInfo != null)
        Result = new CompInfoAdapter(lSubInfo);
      else
        Result = null;
      
      return Result;
    }

    IInteropCompInfo IInteropCompInfo.GetSubInfo(int Index)
    {
      return GetSubInfo(Index);
    }

    /// <param name="ACompInfo">ICompInfo</param>
    public CompInfoAdapter([In] ICompInfo ACompInfo)
     : base()
    {
      // ACompInfo is stored as given, with no copy or validation.
      CompInfo = ACompInfo;
    }
    
    public void Free()
    {
      // Object lifetime and class queries from here on go to TObjectHelper, with this adapter as
      // the instance.
      TObjectHelper.Free(this);
    }
    
    /// <returns>TClass</returns>
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    /// <param name="Self">TClass</param>
    /// <returns>string</returns>
    [TMethodAttribute(4u)]
    public static string ClassName(CompInfoSelf Self)
    {
      // The static class-level members take a CompInfoSelf and cast it to ClassReference before
      // delegating to TObjectHelper.
      return TObjectHelper.ClassName((ClassReference)Self);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="Name">String</param>
    /// <returns>boolean</returns>
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(CompInfoSelf Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
    }
    
    /// <param name="Self">TClass</param>
    /// <returns>TClass</returns>
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(CompInfoSelf Self)
    {
      return TObjectHelper.ClassParent((ClassReference)Self);
    }
    
    /// <param name="Self">TClass</param>
    /// <returns>Type</returns>
    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(CompInfoSelf Self)
    {
      return TObjectHelper.ClassInfo((ClassReference)Self);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="AClass">TClass</param>
    /// <returns>bool</returns>
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(CompInfoSelf Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="AName">String</param>
    /// <returns>System.Reflection.MemberInfo</returns>
    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(CompInfoSelf Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((ClassReference)Self, AName);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="ACode">System.Reflection.MemberInfo</param>
    /// <returns>string</returns>
    [TMethodAttribute(4u)]
    public static string MethodName(CompInfoSelf Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName((ClassReference)Self, ACode);
    }
    
    /// <param name="AName">String</param>
    /// <returns>object</returns>
    public System.Object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    /// <param name="Message">object</param>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
