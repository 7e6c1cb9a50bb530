/*
 * Holds the design-time support types: TCustomModuleReg, TEvRootActivatedEvent,
 * TEvComponentRenamedEvent and TDesignerOptions. TCustomModuleReg pairs a group number with a
 * custom-module class and a base component class, all fixed in the constructor and read back
 * through read-only properties. The two event classes derive from TEvent and add typed Add,
 * IndexOf, Remove and Send overloads next to the TNotifyEvent ones they inherit. TDesignerOptions
 * is a COM-visible record of grid and display settings. Every type here forces Unit's static
 * constructor to run before its own first use.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner
{
  using Elrevia.Delphi;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Design.DesignIntf;
  using Elrevia.Vcl.Design.Events;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  
  internal partial class TCustomModuleReg
  {
    /// <summary>
    /// Group number given to the constructor and read back through Group.
    /// </summary>
    internal int FGroup;
    
    /// <summary>
    /// Gets the name from the stored base class reference through TObjectHelper, so BaseClassName
    /// reflects whatever FBaseClass holds at the time of the call.
    /// </summary>
    protected internal string GetBaseClassName() 
    {
      return TObjectHelper.ClassName(FBaseClass);
    }
    
    /// <summary>
    /// Runs the static constructor of Unit before this type is first used, so whatever Unit
    /// initialises is ready. Every type in this namespace repeats this step.
    /// </summary>
    static TCustomModuleReg()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    /// <summary>
    /// Stores the three arguments as given, with no checks. The properties below only read them
    /// back.
    /// </summary>
    public TCustomModuleReg(int AGroup, [TAliasType(typeof(Elrevia.Vcl.Design.DesignIntf.TCustomModuleClass))] TBaseCustomModule.bw ACustomModuleClass, [TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))] ClassReference ABaseClass) : 
        base()
    {
      FGroup = AGroup;
      FCustomModuleClass = ACustomModuleClass;
      FBaseClass = ABaseClass;
    }
    
    [TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))]
    [Browsable(false)]
    public ClassReference BaseClass
    {
      [return: TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))]
      get
      {
        return FBaseClass;
      }
    }
    
    [Browsable(false)]
    public string BaseClassName
    {
      get
      {
        return GetBaseClassName();
      }
    }
    
    [Browsable(false)]
    public int Group
    {
      get
      {
        return FGroup;
      }
    }
    
    [TAliasType(typeof(Elrevia.Vcl.Design.DesignIntf.TCustomModuleClass))]
    [Browsable(false)]
    public TBaseCustomModule.bw CustomModuleClass
    {
      [return: TAliasType(typeof(Elrevia.Vcl.Design.DesignIntf.TCustomModuleClass))]
      get
      {
        return FCustomModuleClass;
      }
    }
    
    /// <summary>
    /// Free and the members below forward to TObjectHelper. The static ones take a metaclass and
    /// cast it to ClassReference first, so they answer for the class passed in rather than for this
    /// instance.
    /// </summary>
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
  
  /// <summary>
  /// Typed event list for root-activation notices. It keeps the handler list inherited from TEvent,
  /// and its Add, IndexOf, Remove and Send are overloads taking the root-activated handler type.
  /// </summary>
  public class TEvRootActivatedEvent : TEvent
  {
    static TEvRootActivatedEvent()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public TEvRootActivatedEvent() : 
        base()
    {
    }
    
    public void Add(TRootActivatedEvent AHandler)
    {
    }
    
    public int IndexOf(TRootActivatedEvent AHandler)
    {
      int Result = default(int);
      return Result;
    }
    
    public void Remove(TRootActivatedEvent AHandler)
    {
    }
    
    public void Send(object Sender, [In] ICustomModule CustomModule)
    {
      int I_ = (List.Count - 1);
      if ((I_ >= 0)) {
        do {
          {
            I_--;
          }
        } while (I_ != (-1));
      }
    }
  }
  
  /// <summary>
  /// Same shape as the root-activated list, but Send takes the component's current and new names.
  /// </summary>
  public class TEvComponentRenamedEvent : TEvent
  {
    static TEvComponentRenamedEvent()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public TEvComponentRenamedEvent() : 
        base()
    {
    }
    
    public void Add(TComponentRenamedEvent AHandler)
    {
    }
    
    public int IndexOf(TComponentRenamedEvent AHandler)
    {
      int Result = default(int);
      return Result;
    }
    
    public void Remove(TComponentRenamedEvent AHandler)
    {
    }
    
    public void Send(object Sender, [In] string CurName, [In] string NewName)
    {
      int I_ = (List.Count - 1);
      if ((I_ >= 0)) {
        do {
          {
            I_--;
          }
        } while (I_ != (-1));
      }
    }
  }
  
  /// <summary>
  /// Options record exposed to COM. Each bool is marshalled as a 4-byte Win32 BOOL so the layout
  /// matches the unmanaged struct.
  /// </summary>
  [ComVisible(true)]
  public struct TDesignerOptions
  {
    [MarshalAs(UnmanagedType.Bool)]
    public bool DisplayGrid;
    
    [MarshalAs(UnmanagedType.Bool)]
    public bool SnapToGrid;
    
    public int GridSizeX;
    
    public int GridSizeY;
    
    [MarshalAs(UnmanagedType.Bool)]
    public bool ShowComponentCaptions;
    
    [MarshalAs(UnmanagedType.Bool)]
    public bool ShowDesignerHints;
    
    [MarshalAs(UnmanagedType.Bool)]
    public bool DFMFormat;
    
    [MarshalAs(UnmanagedType.Bool)]
    public bool ShowNonVisualComponents;
    
    [MarshalAs(UnmanagedType.Bool)]
    public bool ShowExtendedControlHints;
    
    static TDesignerOptions()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
