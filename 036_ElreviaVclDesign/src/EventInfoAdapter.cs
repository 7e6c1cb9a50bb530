/*
 * Adapts a design-time IEventInfo to IInteropEventInfo, exposing an event's method kind, parameter
 * names, types and flags, and its result type. Each explicit interface member forwards to a
 * protected internal method that reads the wrapped EventInfo. Only GetParamFlags transforms the
 * data, mapping the TParamFlags set onto a fixed set of integer bits. CompInfoAdapter.GetEventInfo
 * creates a new instance on each call. As in CompInfoAdapter, the remaining members pass object
 * lifetime and class queries to TObjectHelper.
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

  internal partial class EventInfoAdapter: IInteropEventInfo
  {
    /// <summary>
    /// Within this class only the constructor assigns it. It can be null when CompInfoAdapter
    /// wrapped a null event info, and every getter then throws on use.
    /// </summary>
    internal IEventInfo EventInfo;
    
    /// <returns>integer</returns>
    protected internal int GetMethodKind()
    {
      // The method kind is cast straight to int, so interop callers see the enum's own numeric
      // values, unlike the parameter flags below.
      int Result = (int)EventInfo.GetMethodKind();
      return Result;
    }

    int IInteropEventInfo.GetMethodKind()
    {
      return GetMethodKind();
    }
    
    /// <returns>integer</returns>
    protected internal int GetParamCount()
    {
      int Result = EventInfo.GetParamCount();
      return Result;
    }

    int IInteropEventInfo.GetParamCount()
    {
      return GetParamCount();
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>string</returns>
    protected internal string GetParamName(int Index)
    {
      // Index is passed to EventInfo unchanged; this adapter adds no range check against
      // GetParamCount.
      string Result = EventInfo.GetParamName(Index);
      return Result;
    }

    string IInteropEventInfo.GetParamName(int Index)
    {
      return GetParamName(Index);
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>string</returns>
    protected internal string GetParamType(int Index)
    {
      string Result = EventInfo.GetParamType(Index);
      return Result;
    }

    string IInteropEventInfo.GetParamType(int Index)
    {
      return GetParamType(Index);
    }
    
    /// <param name="Index">Integer</param>
    /// <returns>integer</returns>
    protected internal int GetParamFlags(int Index)
    {
      int Result = default(int);
      TParamFlags Flags = EventInfo.GetParamFlags(Index);
      // Each recognised TParamFlags member sets one fixed bit, independent of the enum's own
      // layout: pfVar 1, pfConst 2, pfArray 4, pfAddress 8, pfReference 16, pfOut 32. Any other
      // member is dropped. For example, pfVar plus pfOut gives 1 | 32 = 33, and an empty set gives
      // 0.
      Result = 0;
      if ((Flags & TParamFlags.pfVar) != 0)
        Result |= 1;
      
      if ((Flags & TParamFlags.pfConst) != 0)
        Result |= 2;
      
      if ((Flags & TParamFlags.pfArray) != 0)
        Result |= 4;
      
      if ((Flags & TParamFlags.pfAddress) != 0)
        Result |= 8;
      
      if ((Flags & TParamFlags.pfReference) != 0)
        Result |= 16;
      
      if ((Flags & TParamFlags.pfOut) != 0)
        Result |= 32;
      
      return Result;
    }

    int IInteropEventInfo.GetParamFlags(int Index)
    {
      return GetParamFlags(Index);
    }
    
    /// <returns>string</returns>
    protected internal string GetResultType()
    {
      string Result = EventInfo.GetResultType();
      return Result;
    }

    string IInteropEventInfo.GetResultType()
    {
      return GetResultType();
    }

    /// <param name="AEventInfo">IEventInfo</param>
    public EventInfoAdapter([In] IEventInfo AEventInfo)
     : base()
    {
      // The reference is stored without a null check.
      EventInfo = AEventInfo;
    }
    
    public void Free()
    {
      // Free passes this adapter to TObjectHelper; the wrapped EventInfo is not touched here.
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
    public static string ClassName(EventInfoSelf Self)
    {
      // Class-level members take an EventInfoSelf and cast it to ClassReference before calling
      // TObjectHelper.
      return TObjectHelper.ClassName((ClassReference)Self);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="Name">String</param>
    /// <returns>boolean</returns>
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(EventInfoSelf Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
    }
    
    /// <param name="Self">TClass</param>
    /// <returns>TClass</returns>
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(EventInfoSelf Self)
    {
      return TObjectHelper.ClassParent((ClassReference)Self);
    }
    
    /// <param name="Self">TClass</param>
    /// <returns>Type</returns>
    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(EventInfoSelf Self)
    {
      return TObjectHelper.ClassInfo((ClassReference)Self);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="AClass">TClass</param>
    /// <returns>bool</returns>
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(EventInfoSelf Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="AName">String</param>
    /// <returns>System.Reflection.MemberInfo</returns>
    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(EventInfoSelf Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((ClassReference)Self, AName);
    }
    
    /// <param name="Self">TClass</param>
    /// <param name="ACode">System.Reflection.MemberInfo</param>
    /// <returns>string</returns>
    [TMethodAttribute(4u)]
    public static string MethodName(EventInfoSelf Self, System.Reflection.MemberInfo ACode)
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
