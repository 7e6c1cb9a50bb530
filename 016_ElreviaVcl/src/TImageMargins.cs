/*
 * Holds four integer image margins (left, top, right, bottom) and calls a single stored change
 * handler when one of them changes or when values are copied in from another instance. Each
 * property setter passes an index from 0 to 3 to SetMargin, which compares, stores and then calls
 * Change; Change invokes the stored handler if one is set. The persistence and class-information
 * members pass their work on to TPersistentHelper and TObjectHelper. The static constructors make
 * the StdCtrls unit's and this class's type initializers run, and the nested ri class is the class
 * reference that builds new instances.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.StdCtrls
{
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdCtrls")]
  public partial class TImageMargins : MarshalByRefObject, IPersistent
  {
    /// <summary>
    /// Index picks the margin: 0 is Left, 1 is Top, 2 is Right and 3 is Bottom. Any other index
    /// matches no case and is ignored. Change runs only when the value differs, so setting Left to
    /// 4 when it is already 4 raises nothing, while setting it to 5 stores 5 and then notifies.
    /// </summary>
    internal void SetMargin(int Index, int Value)
    {
      switch (Index)
      {
        case 0: 
          if (Value != FLeft)
          {
            FLeft = Value;
            Change();
          } 
          break;
        case 1: 
          if (Value != FTop)
          {
            FTop = Value;
            Change();
          } 
          break;
        case 2: 
          if (Value != FRight)
          {
            FRight = Value;
            Change();
          } 
          break;
        case 3: 
          if (Value != FBottom)
          {
            FBottom = Value;
            Change();
          } 
          break;
      }
    }

    /// <summary>
    /// Calls the one stored handler with this instance as the sender. With no handler set, a change
    /// notifies no one.
    /// </summary>
    protected internal virtual void Change()
    {
      if (FOnChange != null)
      {
        FOnChange(this);
      }
    }

    /// <summary>
    /// Copies the four fields directly instead of going through the property setters, so Change
    /// runs once after all four are copied, even when every value was already equal. Sources of any
    /// other type are passed to the helper's Assign.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source)
    {
      if (Source is TImageMargins)
      {
        FLeft = (Source as TImageMargins).Left;
        FTop = (Source as TImageMargins).Top;
        FRight = (Source as TImageMargins).Right;
        FBottom = (Source as TImageMargins).Bottom;
        Change();
      }
      else
      {
        TPersistentHelper.Assign(this, Source);
      }
    }

    /// <summary>
    /// Synchronized on the instance, so reads and writes of the handler through these accessors do
    /// not interleave.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange()
    {
      TNotifyEvent result;
      result = FOnChange;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value)
    {
      FOnChange = Value;
    }

    /// <summary>
    /// Backed by a single handler field, not a multicast list.
    /// </summary>
    [Browsable(false)]
    public event TNotifyEvent OnChange
    { 
      // Adding replaces whatever handler is stored, so only the most recently added subscriber is
      // called.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnChange(value);
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        // Clears the handler only if the delegate being removed equals the stored one. Removing
        // any other delegate leaves the current handler in place.
        if (FOnChange == value)
        {
          set_OnChange(null);
        }
      }
    }
    
    /// <summary>
    /// Zero is declared as the default, and the margin fields start at zero unless set.
    /// </summary>
    [DefaultValue(0)]
    [Browsable(true)]
    public int Left
    { 
      set
      {
        SetMargin(0,value);
      }
      
      get
      {
        int result;
        result = FLeft;
        return result;
      }
    }
    
    [DefaultValue(0)]
    [Browsable(true)]
    public int Top
    { 
      set
      {
        SetMargin(1,value);
      }
      
      get
      {
        int result;
        result = FTop;
        return result;
      }
    }
    
    [DefaultValue(0)]
    [Browsable(true)]
    public int Right
    { 
      set
      {
        SetMargin(2,value);
      }
      
      get
      {
        int result;
        result = FRight;
        return result;
      }
    }
    
    [DefaultValue(0)]
    [Browsable(true)]
    public int Bottom
    { 
      set
      {
        SetMargin(3,value);
      }
      
      get
      {
        int result;
        result = FBottom;
        return result;
      }
    }
    
    /// <summary>
    /// The explicit interface members call protected virtual versions, so a subclass override also
    /// takes effect when these members are called through IPersistent.
    /// </summary>
    void IPersistent.AssignTo(
        MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    protected internal virtual void AssignTo(
      MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistent.DefineProperties(
        TFiler Filer)
    {
      DefineProperties(Filer);
    }

    protected internal virtual void DefineProperties(
      TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    MarshalByRefObject IPersistent.GetOwner()
    {
      return GetOwner();
    }

    protected internal virtual MarshalByRefObject GetOwner()
    {
      MarshalByRefObject result;
      result = TPersistentHelper.GetOwner(this);
      return result;
    }

    /// <summary>
    /// Only the helper's Create runs here, so every margin starts at zero and no handler is set.
    /// </summary>
    public TImageMargins()
    {
      TPersistentHelper.Create(this);
    }

    public virtual string GetNamePath()
    {
      string result;
      result = TPersistentHelper.GetNamePath(this);
      return result;
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      IDesignerNotify result;
      result = TPersistentHelper.GetRootDesigner(this);
      return result;
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType()
    {
      TClass result;
      result = TObjectHelper.ClassType(this);
      return result;
    }
    
    /// <summary>
    /// These class-level methods take the ri class reference as Self and cast it to TClass before
    /// calling the matching TObjectHelper method.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string ClassName(
      TImageMargins.ri Self)
    {
      string result;
      result = TObjectHelper.ClassName((TClass)Self);
      return result;
    }
    
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(
      TImageMargins.ri Self,
      [In] string Name)
    {
      bool result;
      result = TObjectHelper.ClassNameIs((TClass)Self,Name);
      return result;
    }
    
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(
      TImageMargins.ri Self)
    {
      TClass result;
      result = TObjectHelper.ClassParent((TClass)Self);
      return result;
    }
    
    [TMethodAttribute(4u)]
    public static Type ClassInfo(
      TImageMargins.ri Self)
    {
      Type result;
      result = TObjectHelper.ClassInfo((TClass)Self);
      return result;
    }
    
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(
      TImageMargins.ri Self,
      TClass AClass)
    {
      bool result;
      result = TObjectHelper.InheritsFrom((TClass)Self,AClass);
      return result;
    }
    
    [TMethodAttribute(4u)]
    public static MemberInfo MethodAddress(
      TImageMargins.ri Self,
      [In] string AName)
    {
      MemberInfo result;
      result = TObjectHelper.MethodAddress((TClass)Self,AName);
      return result;
    }
    
    [TMethodAttribute(4u)]
    public static string MethodName(
      TImageMargins.ri Self,
      MemberInfo ACode)
    {
      string result;
      result = TObjectHelper.MethodName((TClass)Self,ACode);
      return result;
    }

    public object FieldAddress(
      [In] string AName)
    {
      object result;
      result = TObjectHelper.FieldAddress(this,AName);
      return result;
    }

    public void Dispatch(
      ref object Message)
    {
      TObjectHelper.Dispatch(this,ref Message);
    }

    /// <summary>
    /// Runs the StdCtrls unit's type initializer before this class is first used.
    /// </summary>
    static TImageMargins()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.StdCtrls).TypeHandle);
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ri
      : TClass
    {
      public ri()
      {
        FInstanceTypeHandle = typeof(TImageMargins).TypeHandle;
      }
      
      /// <summary>
      /// Creates the shared DefaultInstance class reference first, then runs TImageMargins' static
      /// constructor, which in turn initializes the StdCtrls unit.
      /// </summary>
      static ri()
      {
        DefaultInstance = new TImageMargins.ri();
        RuntimeHelpers.RunClassConstructor(typeof(TImageMargins).TypeHandle);
      }
      
      /// <summary>
      /// Builds a new instance through the parameterless constructor, so it starts with zero
      /// margins and no change handler.
      /// </summary>
      public virtual object CreateInstance()
      {
        return new TImageMargins();
      }
    }
  }
}
