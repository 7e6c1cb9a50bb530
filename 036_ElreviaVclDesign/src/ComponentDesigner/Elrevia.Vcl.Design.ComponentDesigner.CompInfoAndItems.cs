namespace Elrevia.Vcl.Design.ComponentDesigner {
  using System.Collections.Generic;
  using System.Collections;
  using Microsoft.Win32;
  using System;
  using __Enum = System.Enum;
  using System.Xml.XPath;
  using System.Xml.Xsl;
  using System.Reflection;
  using TClassRef = Elrevia.Delphi.ClassReference;

  public partial class TCompInfo : ICompInfo, IDisposable
  {internal IInternalRoot FRoot; 
   internal System.MarshalByRefObject FInstance; 
   internal MemberInfo[] FEvents; 
   internal int FEventCount; 
   internal MemberInfo[] FSubInfoList;
   internal int FSubInfoCount; 
   
   protected internal bool Disposed_;

   private const Elrevia.Vcl.TypInfo.TTypeKinds ClassKinds = (Elrevia.Vcl.TypInfo.TTypeKinds)(1 << (int)Elrevia.Vcl.TypInfo.TTypeKind.tkClass);
   private const Elrevia.Vcl.TypInfo.TTypeKinds MethodKinds = (Elrevia.Vcl.TypInfo.TTypeKinds)(1 << (int)Elrevia.Vcl.TypInfo.TTypeKind.tkMethod);
   private const int SubComponentStyle = 4;

   /// <summary>
   /// Builds the sub-object list for the property inspector from the instance's class-typed
   /// published properties. It runs lazily, the first time FSubInfoCount is negative.
   /// </summary>
   internal void BuildSubInfoList()
   {int Index = 0; 
    TClassRef PropClass = null;
    System.MarshalByRefObject Value = null; 
    System.Collections.ArrayList ItemList = new System.Collections.ArrayList();
    try {
         System.Reflection.MemberInfo[] Props = Elrevia.Vcl.TypInfo.Unit.GetPropList(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(FInstance)), ClassKinds, true);
         // FSubInfoCount starts as the total property count and is decremented once for every
         // property the filter drops, so after the loop it equals ItemList.Count.
         FSubInfoCount = Props != null ? Props.Length : 0;
         // With no class-typed properties the method returns at once, leaving FSubInfoList null
         // and FSubInfoCount at 0. Callers must therefore allow for a null list even after a
         // build.
         if (FSubInfoCount == 0) {
             return;
         }
         // Props are walked from the last one down to index 0, so Insert(0, ...) keeps the kept
         // properties in their original order. With five properties of which indexes 1 and 3 are
         // dropped, the list ends as [0, 2, 4] and FSubInfoCount drops from 5 to 3.
         Index = FSubInfoCount - 1;
         if (Index >= 0)
          do 
           {PropClass = Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(Props[Index])).ClassType();
            Value = Elrevia.Vcl.TypInfo.Unit.GetObjectProp(FInstance, Props[Index], Elrevia.Delphi.Units.System.GetClassReference(typeof(System.MarshalByRefObject).TypeHandle)) as System.MarshalByRefObject;
            // Skip a property when its declared class derives from Component and its value is null
            // or lacks the sub-component style bit, or when its declared class does not derive
            // from MarshalByRefObject at all. Only sub-component components and other persistent
            // objects stay in the sub-info list.
            if (Elrevia.Delphi.TObjectHelper.InheritsFrom(PropClass, Elrevia.Delphi.Units.System.GetClassReference(typeof(System.ComponentModel.Component).TypeHandle)) && (Value == null || ((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentStyle(Value as System.ComponentModel.Component) & SubComponentStyle) == 0) || !Elrevia.Delphi.TObjectHelper.InheritsFrom(PropClass, Elrevia.Delphi.Units.System.GetClassReference(typeof(System.MarshalByRefObject).TypeHandle))) {
                FSubInfoCount--;
            }
            else  {
                ItemList.Insert(0, Props[Index]);
            } 
            Index--;
           }
          while (!(Index == -1));
         // Resizing before CopyTo is required because CopyTo throws if the target array is shorter
         // than ItemList. The resize also allocates the array on the first build, when
         // FSubInfoList is still null.
         System.Array.Resize(ref FSubInfoList, FSubInfoCount);
         ItemList.CopyTo(FSubInfoList);
        } 
    finally {
             IDisposable _dispose = (object)ItemList as IDisposable; 
             if (_dispose != null) {
                 _dispose.Dispose();
             }
            } 
   }
    
// public TCompInfo(const Root: IInternalRoot; Instance: TMarshalByRefObject);
   public TCompInfo(IInternalRoot Root, System.MarshalByRefObject Instance) : base()
    { FRoot = Root;
      FInstance = Instance;
      // Events are the method-typed properties of the instance's class. They are captured once
      // here, so any later change to the class is not reflected.
      FEvents = Elrevia.Vcl.TypInfo.Unit.GetPropList(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Instance)), MethodKinds, true);
      FEventCount = (FEvents != null ? FEvents.Length : 0);
      // A value of -1 means the sub-info list has not been built yet. GetSubInfoCount and
      // GetSubInfo trigger the build on first use.
      FSubInfoCount = -1;
    }  
   
// public virtual void Dispose();
   public virtual void Dispose()
    { if (!Disposed_) 
       { Disposed_ = true;
       }
    }  
   
// public void ClearEvent(Index: integer);
   public void ClearEvent(int Index)
    { if (FRoot.CanRevert(FInstance, FEvents[Index])) { FRoot.Revert(FInstance, FEvents[Index]); } else  {     Elrevia.Vcl.TypInfo.Unit.SetMethodProp(FInstance, FEvents[Index], Elrevia.Delphi.TMethod.Empty());  } 
      FRoot.Modified();
    }  
   
// public string GetClassName();
   public string GetClassName()
    { return Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(FInstance)); }
  
// public int GetEventCount();
   public int GetEventCount()
    { return FEventCount; }

// public IEventInfo GetEventInfo(Index: integer);
   public Elrevia.Vcl.Design.DesignIntf.IEventInfo GetEventInfo(int Index)
    { return new Elrevia.Vcl.Design.DesignIntf.TEventInfo(FEvents[Index]) as Elrevia.Vcl.Design.DesignIntf.IEventInfo; }
  
// public string GetEventValue(Index: integer);
   public string GetEventValue(int Index)
    {
      string Result;
      Elrevia.Delphi.TMethod Proc;
      Proc = Elrevia.Vcl.TypInfo.Unit.GetMethodProp(FInstance, FEvents[Index]);
      // A name is returned only when a handler is assigned and its target object is the designer
      // root. Handlers on any other object show up as an empty string.
      if (Proc.Code != null && object.Equals(Proc.Data, FRoot.Root)) { Result = Elrevia.Delphi.TObjectHelper.MethodName(Elrevia.Delphi.Units.System.ClassOfObject(FRoot.Root), Proc.Code); } else  { Result = ""; } 
      return Result;
    }  
   
// public string GetEventName(Index: integer);
   public string GetEventName(int Index)
    { return FEvents[Index].Name; }
  
// public IDesignObject GetComponentHandle();
   public Elrevia.Vcl.Design.DesignIntf.IDesignObject GetComponentHandle()
    { return Elrevia.Vcl.Design.DesignIntf.Unit.PersistentToDesignObject(FInstance); }
  
// public string GetNamePath();
   public string GetNamePath()
    { return (Elrevia.Delphi.Units.System.GetClassHelper(FInstance, typeof(Elrevia.Vcl.Classes.TPersistentHelper)) as Elrevia.Vcl.Classes.IPersistentHelper).GetNamePath(); }
  
// public int GetSubInfoCount();
   public int GetSubInfoCount()
    { if (FSubInfoCount < 0) 
          BuildSubInfoList();
      // For a TCollection, its items follow the sub-object properties in the index space. With 2
      // kept properties and 3 items the count is 5, indexes 0 and 1 are properties, and 2 to 4 map
      // to collection items 0 to 2.
      int Result = FSubInfoCount;
      if (FInstance is Elrevia.Vcl.Classes.TCollection) 
       { Result = Result + (FInstance as Elrevia.Vcl.Classes.TCollection).Count;
       }
      return Result;
    }  
   
// public ICompInfo GetSubInfo(Index: integer);
   public ICompInfo GetSubInfo(int Index)
    { if (FSubInfoCount < 0) 
          BuildSubInfoList();
      System.MarshalByRefObject _event = null;
      if (Index < FSubInfoCount) 
       {
        if (FSubInfoList != null) {
            _event = Elrevia.Vcl.TypInfo.Unit.GetObjectProp(FInstance, FSubInfoList[Index], (TClassRef)null) as System.MarshalByRefObject;
        }
       }
      else  
       {
        // An index past both the property range and the collection count yields null rather than
        // an exception.
        if (FInstance is Elrevia.Vcl.Classes.TCollection && (Index - FSubInfoCount) < (FInstance as Elrevia.Vcl.Classes.TCollection).Count) 
         { _event = (FInstance as Elrevia.Vcl.Classes.TCollection)[(Index - FSubInfoCount)];
         }
       }
      // A new TCompInfo is created on every call and shares this object's root, so no sub-info
      // instances are cached.
      if (_event != null) { return new TCompInfo(FRoot, _event) as ICompInfo; } else  { return null; } 
    }
  
// public void Free();
   public void Free()
    { Elrevia.Delphi.TObjectHelper.Free(this); }

// public Type ClassType();
   [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
   public TClassRef ClassType()
    { return Elrevia.Delphi.TObjectHelper.ClassType(this); }

// public static string ClassName(const Self: Type);
   public static string ClassName(fd Self)
    { return Elrevia.Delphi.TObjectHelper.ClassName((TClassRef)Self); }

// public static bool ClassNameIs(const Self: Type; const Name: string);
   public static bool ClassNameIs(fd Self, string Name)
    { return Elrevia.Delphi.TObjectHelper.ClassNameIs((TClassRef)Self, Name); }

// public static Type ClassParent(const Self: Type);
   [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
   public static TClassRef ClassParent(fd Self)
    { return Elrevia.Delphi.TObjectHelper.ClassParent((TClassRef)Self); }
  
// public static Type ClassInfo(const Self: Type);
   public static System.Type ClassInfo(fd Self)
    { return Elrevia.Delphi.TObjectHelper.ClassInfo((TClassRef)Self); }

// public static bool InheritsFrom(const Self: Type; const AClass: Type);
   public static bool InheritsFrom(fd Self, TClassRef AClass)
    { return Elrevia.Delphi.TObjectHelper.InheritsFrom((TClassRef)Self, AClass); }
   
// public static System.Reflection.MemberInfo MethodAddress(const Self: Type; const AName: string);
   public static System.Reflection.MemberInfo MethodAddress(fd Self, string AName)
    { return Elrevia.Delphi.TObjectHelper.MethodAddress((TClassRef)Self, AName); } 

// public static string MethodName(const Self: Type; const ACode: System.Reflection.MemberInfo);
   public static string MethodName(fd Self, System.Reflection.MemberInfo ACode)
    { return Elrevia.Delphi.TObjectHelper.MethodName((TClassRef)Self, ACode); }

// public object FieldAddress(const AName: string);
   public object FieldAddress(string AName)
    { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); }
  
// public void Dispatch(var Message);
   public void Dispatch(ref object Message)
    { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); }  
   
  static TCompInfo()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
 } // TCompInfo
 
  

 internal class TChildrenList : Elrevia.Vcl.Classes.TList
 {internal System.ComponentModel.Component FOwner; 
   
// procedure Add(E: TComponent);
   internal void AddChild(System.ComponentModel.Component E)
    { if (ShouldInclude(E)) 
       { base.Add(E);
       }
    }
   
// protected property Owner: TComponent;
   protected internal System.ComponentModel.Component Owner
    { get
       { return FOwner;}
    } /* Owner */
  
// protected virtual bool ShouldInclude(AComponent: TComponent);
   protected internal virtual bool ShouldInclude(System.ComponentModel.Component AComponent)
    { return true; }
   
// public TChildrenList(AComponent: TComponent);
   public TChildrenList(System.ComponentModel.Component AComponent) : base()
    {
      // Children are gathered with the owner of AComponent passed as the root, and each child goes
      // through ShouldInclude by way of AddChild.
      FOwner = Elrevia.Vcl.Classes.TComponentHelper.get_Owner(AComponent);
      new Elrevia.Vcl.Classes.TFilerAccess(AComponent).GetChildren(new Elrevia.Vcl.Classes.TGetChildProc(AddChild), FOwner);
    }
  
  static TChildrenList()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
 } // TChildrenList
 
  

 /// <summary>
 /// Fires on invalid attempt to delete non comp parts of VCL classes
 /// </summary>
 public partial class ECannotDeleteNonComponentException : Exception
 {
  // public class function CreateFmt(const Self: Exception; const Msg: string; const Args: const array of const) : Exception;
   public static Exception CreateFmt(ff Self, string Msg, params object[] Args)
    { return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt((TClassRef)Self, Msg, Args); }

  // public class function CreateHelp(const Self: Exception; const Msg: string; AHelpContext: integer) : Exception;
   public static Exception CreateHelp(ff Self, string Msg, int AHelpContext)
    { return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp((TClassRef)Self, Msg, AHelpContext); }

  // public class function CreateFmtHelp(const Self: Exception; const Msg: string; const Args: array of const; AHelpContext: integer) : Exception;
   public static Exception CreateFmtHelp(ff Self, string Msg, object[] Args, int AHelpContext)
    { return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp((TClassRef)Self, Msg, Args, AHelpContext); }
  
// public extern function HResult(): integer; extern; /* overload */
   public int HResult()
    { return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this); }

// public void Free();
   public void Free()
    { Elrevia.Delphi.TObjectHelper.Free(this); }

// public Type ClassType();
   [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
   public TClassRef ClassType()
    { return Elrevia.Delphi.TObjectHelper.ClassType(this); }

// public static string ClassName(const Self: Type);
   public static string ClassName(ff Self)
    { return Elrevia.Delphi.TObjectHelper.ClassName((TClassRef)Self); }

// public static bool ClassNameIs(const Self: Type; const Name: string);
   public static bool ClassNameIs(ff Self, string Name)
    { return Elrevia.Delphi.TObjectHelper.ClassNameIs((TClassRef)Self, Name); }

// public static Type ClassParent(const Self: Type);
   [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
   public static TClassRef ClassParent(ff Self)
    { return Elrevia.Delphi.TObjectHelper.ClassParent((TClassRef)Self); }
  
// public static Type ClassInfo(const Self: Type);
   public static System.Type ClassInfo(ff Self)
    { return Elrevia.Delphi.TObjectHelper.ClassInfo((TClassRef)Self); }

// public static bool InheritsFrom(const Self: Type; const AClass: Type);
   public static bool InheritsFrom(ff Self, TClassRef AClass)
    { return Elrevia.Delphi.TObjectHelper.InheritsFrom((TClassRef)Self, AClass); }
   
// public static System.Reflection.MemberInfo MethodAddress(const Self: Type; const AName: string);
   public static System.Reflection.MemberInfo MethodAddress(ff Self, string AName)
    { return Elrevia.Delphi.TObjectHelper.MethodAddress((TClassRef)Self, AName); } 

// public static string MethodName(const Self: Type; const ACode: System.Reflection.MemberInfo);
   public static string MethodName(ff Self, System.Reflection.MemberInfo ACode)
    { return Elrevia.Delphi.TObjectHelper.MethodName((TClassRef)Self, ACode); }

// public object FieldAddress(const AName: string);
   public object FieldAddress(string AName)
    { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); }
  
// public void Dispatch(var Message);
   public void Dispatch(ref object Message)
    { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); }  
   
  static ECannotDeleteNonComponentException()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  public ECannotDeleteNonComponentException() : base()
  {
  }

  public ECannotDeleteNonComponentException(string message) : base(message)
  {
  }

  public ECannotDeleteNonComponentException(string message, Exception innerException) : base(message, innerException)
  {
  }


 } // ECannotDeleteNonComponentException
 
  

 /// <summary>
 /// A utility class with initial and progressive client dimensions
 /// </summary>
 internal partial class TBounder : IBounder
 {internal Elrevia.Vcl.Types.TRect FBounds; 
   internal int FClientWidth; 
   internal int FClientHeight; 
   internal Elrevia.Vcl.Design.Designer.IItem FItem;

// procedure UpdateBounds(ALeft, ATop, AWidth, AHeight: integer);
   internal void UpdateBounds(int ALeft, int ATop, int AWidth, int AHeight)
    { FItem.BoundsRect = Elrevia.Vcl.Types.Unit.Bounds(ALeft, ATop, AWidth, AHeight);
      // FBounds is re-read from the item rather than taken from the requested rectangle, because
      // the item may adjust the bounds it actually accepts.
      FBounds = FItem.BoundsRect;
    }

// procedure UpdateClientBounds();
   internal void UpdateClientBounds()
    { if (FClientHeight < 0) 
       {Elrevia.Vcl.Types.TRect R = FItem.ClientRect;
        FClientWidth = R.Right;
        FClientHeight = R.Bottom;
       }
    }
   
// protected property Left: integer;
   protected internal int GetLeft()
    { return FBounds.Left; }
  
        int IBounder.Left { get { return this.GetLeft(); } set { this.SetLeft(value); } }

// protected property Top: integer;
   protected internal int GetTop()
    { return FBounds.Top; }
  
        int IBounder.Top { get { return this.GetTop(); } set { this.SetTop(value); } }

// protected property Width: integer;
   protected internal int GetWidth()
    { return FBounds.Right - FBounds.Left; }
  
        int IBounder.Width { get { return this.GetWidth(); } set { this.SetWidth(value); } }

// protected property Height: integer;
   protected internal int GetHeight()
    { return FBounds.Bottom - FBounds.Top; }
  
        int IBounder.Height { get { return this.GetHeight(); } set { this.SetHeight(value); } }

// protected property ClientHeight: integer;
   protected internal int GetClientHeight()
    { if (FClientHeight < 0) 
          UpdateClientBounds();
      return FClientHeight;
    }  
   
        int IBounder.ClientHeight { get { return this.GetClientHeight(); } }

// protected property ClientWidth: integer;
   protected internal int GetClientWidth()
    { if (FClientWidth < 0) 
          UpdateClientBounds();
      return FClientWidth;
    }  
   
        int IBounder.ClientWidth { get { return this.GetClientWidth(); } }


// protected property Left: integer;
   protected internal void SetLeft(int Value)
    { UpdateBounds(Value, Top, Width, Height); }
  

// protected property Top: integer;
   protected internal void SetTop(int Value)
    { UpdateBounds(Left, Value, Width, Height); }
  

// protected property Width: integer;
   protected internal void SetWidth(int Value)
    { UpdateBounds(Left, Top, Value, Height); }
  

// protected property Height: integer;
   protected internal void SetHeight(int Value)
    { UpdateBounds(Left, Top, Width, Value); }
  


// protected property Bounds: TRect;
   protected internal Elrevia.Vcl.Types.TRect GetBounds()
    { return FBounds; }
  
        Elrevia.Vcl.Types.TRect IBounder.Bounds { get { return this.GetBounds(); } set { this.SetBounds(value); } }

// protected property Bounds: TRect;
   protected internal void SetBounds(Elrevia.Vcl.Types.TRect Value)
    { FItem.BoundsRect = Value;
      // FBounds is re-read from the item after assigning it, for the same reason as in
      // UpdateBounds.
      FBounds = FItem.BoundsRect;
    }
  

// protected property Parent: IBounder;
   protected internal IBounder GetParent()
    { if (FItem.Parent != null) 
       { return new TBounder(FItem.Parent) as IBounder;
       }
      else return null;
    }
  
        IBounder IBounder.Parent { get { return this.GetParent(); } }

// protected property Left: integer;
   protected internal int Left
    { get
       { return FBounds.Left;}
    } /* Left */

// protected property Top: integer;
   protected internal int Top
    { get
       { return FBounds.Top;}
    } /* Top */

// protected property Width: integer;
   protected internal int Width
    { get
       { return (GetWidth());}
    } /* Width */

// protected property Height: integer;
   protected internal int Height
    { get
       { return (GetHeight());}
    } /* Height */
   
// public TBounder(Item: IItem);
   public TBounder(Elrevia.Vcl.Design.Designer.IItem Item) : base()
    { FBounds = Item.BoundsRect;
      FItem = Item;
      // A value of -1 means the client size has not been read yet.
      FClientWidth = -1;
      FClientHeight = -1;
    }  
   
// public void Free();
   public void Free()
    { Elrevia.Delphi.TObjectHelper.Free(this); }

// public Type ClassType();
   [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
   public TClassRef ClassType()
    { return Elrevia.Delphi.TObjectHelper.ClassType(this); }

// public static string ClassName(const Self: Type);
   public static string ClassName(fg Self)
    { return Elrevia.Delphi.TObjectHelper.ClassName((TClassRef)Self); }

// public static bool ClassNameIs(const Self: Type; const Name: string);
   public static bool ClassNameIs(fg Self, string Name)
    { return Elrevia.Delphi.TObjectHelper.ClassNameIs((TClassRef)Self, Name); }

// public static Type ClassParent(const Self: Type);
   [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
   public static TClassRef ClassParent(fg Self)
    { return Elrevia.Delphi.TObjectHelper.ClassParent((TClassRef)Self); }
  
// public static Type ClassInfo(const Self: Type);
   public static System.Type ClassInfo(fg Self)
    { return Elrevia.Delphi.TObjectHelper.ClassInfo((TClassRef)Self); }

// public static bool InheritsFrom(const Self: Type; const AClass: Type);
   public static bool InheritsFrom(fg Self, TClassRef AClass)
    { return Elrevia.Delphi.TObjectHelper.InheritsFrom((TClassRef)Self, AClass); }
   
// public static System.Reflection.MemberInfo MethodAddress(const Self: Type; const AName: string);
   public static System.Reflection.MemberInfo MethodAddress(fg Self, string AName)
    { return Elrevia.Delphi.TObjectHelper.MethodAddress((TClassRef)Self, AName); } 

// public static string MethodName(const Self: Type; const ACode: System.Reflection.MemberInfo);
   public static string MethodName(fg Self, System.Reflection.MemberInfo ACode)
    { return Elrevia.Delphi.TObjectHelper.MethodName((TClassRef)Self, ACode); }

// public object FieldAddress(const AName: string);
   public object FieldAddress(string AName)
    { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); }
  
// public void Dispatch(var Message);
   public void Dispatch(ref object Message)
    { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); }  
   
  static TBounder()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
 } // TBounder
 
  

 internal class TNonAncestorList : TChildrenList
 {private const int AncestorState = 32;

  protected internal override bool ShouldInclude(System.ComponentModel.Component AComponent)
  { return !(!object.Equals(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(AComponent), Owner) || ((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(AComponent) & AncestorState) != 0); }
  
// public string NameList();
   public string NameList()
    { string Result;
      int i;
      Result = "";
      // Produces a comma-separated list of names, such as "A, B, C". An empty list yields "".
      if (Count > 0) 
          Result = Elrevia.Vcl.Classes.TComponentHelper.get_Name(base[0] as System.ComponentModel.Component);
      {int _for1i, _for1j;
       _for1i = 1;
       _for1j = (Count - 1);
       if (_for1i <= _for1j)
        {for (i = _for1i; i <= _for1j; i++)
          { Result = Result + ", " + Elrevia.Vcl.Classes.TComponentHelper.get_Name(base[i] as System.ComponentModel.Component);
          }
       }
      } /* By For Loop 1 */
      return Result;
    }  
   
  static TNonAncestorList()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
// public TNonAncestorList(AComponent: TComponent);
   public TNonAncestorList(System.ComponentModel.Component AComponent) : base(AComponent)
    {
    }
  
 } // TNonAncestorList
 
  

 public class TInternalItem : Elrevia.Vcl.Design.Designer.TPersistentItem
 {internal Elrevia.Vcl.Design.DesignIntf.IComponentEditor FEditor; 
   internal IInternalRoot FInternalRoot; 
   internal Elrevia.Vcl.Design.DesignIntf.IDesigner FDesigner;

// protected virtual void Edit();
   protected internal void Edit()
    { GetEditor().Edit(); }

// protected virtual IItem GetChildren(Index: integer);
   protected internal Elrevia.Vcl.Design.Designer.IItem GetChildren(int Index)
    { return null; }

// protected virtual int GetChildCount();
   protected internal int GetChildCount()
    { return 0; }

// protected virtual IComponentEditor GetEditor();
   protected internal Elrevia.Vcl.Design.DesignIntf.IComponentEditor GetEditor()
    {
      // The component editor is created on the first call and then reused for the item's lifetime.
      if (FEditor == null) 
          FEditor = Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(Instance as System.ComponentModel.Component, Designer);
      return FEditor;
    }

// protected virtual bool Selectable();
   protected internal bool Selectable()
    { return false; }
   
// protected IDesigner Designer { get; }
   protected internal Elrevia.Vcl.Design.DesignIntf.IDesigner Designer
    { get
       { return FDesigner;}
    } /* Designer */

// protected IInternalRoot InternalRoot { get; }
   protected internal IInternalRoot InternalRoot
    { get
       { return FInternalRoot;}
    } /* InternalRoot */
   
// public constructor Create(AInstance: TMarshalByRefObject; const ADesigner: IDesigner);
   public TInternalItem(System.MarshalByRefObject AInstance, Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AInstance)
    { FEditor = null;
      if (ADesigner == null) 
       Elrevia.Delphi.Units.System.Assert("ADesigner should never be nil", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.ComponentDesigner.pas", 6525);
      // FInternalRoot is null when the designer does not implement IInternalRoot, and members that
      // use InternalRoot depend on it being set.
      FInternalRoot = ADesigner as IInternalRoot;
      FDesigner = ADesigner;
    } /* Create */
  
  static TInternalItem()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
 } // TInternalItem
 
  

 /// <summary>
 /// Root item for all VCL components.
 /// </summary>
 public class TComponentItem : TInternalItem
 {private const int AncestorState = 32;

  internal System.ComponentModel.Component GetComponent()
  { return Instance as System.ComponentModel.Component; }
  
// protected System.ComponentModel.Component Component { get; }
   protected internal System.ComponentModel.Component Component
    { get
       { return (GetComponent());}
    } /* Component */
  
// protected virtual bool Selectable();
   protected internal bool Selectable()
    { System.ComponentModel.Component FRoot = Designer.Root;
      // The root is selectable, and so are components with no owner, components owned by the root,
      // and components owned by a frame. Components owned by any other component are not
      // selectable.
      return !(!object.Equals(Component, FRoot) && Elrevia.Vcl.Classes.TComponentHelper.get_Owner(Component) != null && !object.Equals(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(Component), FRoot) && !InternalRoot.IsFrame(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(Component)));
    }  
   
// protected virtual void ValidateDeletable();
   protected internal void ValidateDeletable()
    { if (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(Component) & AncestorState) != 0) 
       { throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteAncestor"), new object[]{Elrevia.Vcl.Classes.TComponentHelper.get_Name(Component)});
       }
    }  
   
// protected virtual void ZOrder(Front: bool);
   protected internal void ZOrder(bool Front)
    {
    } 
   
// protected virtual void FlipChildren();
   protected internal void FlipChildren()
    {
    } 
   
// public constructor Create_(AComponent: TComponent; const ADesigner: IDesigner);
   public TComponentItem(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(AComponent, ADesigner)
    { }  
   
// public constructor Create__(Persistent: TMarshalByRefObject; const ADesigner: IDesigner);
   public TComponentItem(System.MarshalByRefObject Persistent, Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) : base(Persistent, ADesigner)
    { }
  
  static TComponentItem()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
 } // TComponentItem
 
  

 /// <summary>
 /// Root item for all non-control VCL components.
 /// </summary>
 public class TNonControlItem : TComponentItem, Elrevia.Vcl.Design.Designer.IItem, IInternalItem
 {  // overridden
  // protected IInternalItem.GetBoundsRect() : TRect;
    protected internal Elrevia.Vcl.Types.TRect GetBoundsRect()
    { return Unit.OffScreenRect; }
    
    Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.BoundsRect { get { return this.GetBoundsRect(); } set { this.SetBoundsRect(value); } }

  // protected IInternalItem.GetParent() : IItem;
    protected internal new Elrevia.Vcl.Design.Designer.IItem GetParent()
    { return null; }
    
    Elrevia.Vcl.Design.Designer.IItem IInternalItem.Parent { get { return this.GetParent(); } set { this.SetParent(value); } }

    Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.Designer.IItem.Parent { get { return this.GetParent(); } }

  // protected IInternalItem.GlobalToLocal(const Point: TPoint) : TPoint;
    protected internal Elrevia.Vcl.Types.TPoint GlobalToLocal(Elrevia.Vcl.Types.TPoint Point)
    { return Unit.EmptyPoint; }
    
    Elrevia.Vcl.Types.TPoint Elrevia.Vcl.Design.Designer.IItem.GlobalToLocal(Elrevia.Vcl.Types.TPoint Point) { return this.GlobalToLocal(Point); } 

  // protected IInternalItem.LocalToGlobal(const Point: TPoint) : TPoint;
    protected internal Elrevia.Vcl.Types.TPoint LocalToGlobal(Elrevia.Vcl.Types.TPoint Point)
    { return Unit.EmptyPoint; }
    
    Elrevia.Vcl.Types.TPoint Elrevia.Vcl.Design.Designer.IItem.LocalToGlobal(Elrevia.Vcl.Types.TPoint Point) { return this.LocalToGlobal(Point); } 

  // protected IInternalItem.SetBoundsRect(Value: TRect);
    protected internal void SetBoundsRect(Elrevia.Vcl.Types.TRect Value)
    {
    }
    
    
// public protected override ValidateDeletable() : void;
    protected internal new void ValidateDeletable()
    { if (Instance is System.ComponentModel.Component) 
          base.ValidateDeletable();
      else
          throw new ECannotDeleteNonComponentException(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentDesigner:sCannotDeleteNonComponent")); }
    
    void Elrevia.Vcl.Design.Designer.IItem.ValidateDeletable() { this.ValidateDeletable(); } 

  // public protected override Selectable() : void;
    protected internal new bool Selectable()
    { return false; }
    
    bool Elrevia.Vcl.Design.Designer.IItem.Selectable() { return this.Selectable(); } 

  // public protected override ZOrder(Boolean Front) : bool;
    protected internal new void ZOrder(bool Front)
    {
    }
    
    void IInternalItem.ZOrder(bool Front) { this.ZOrder(Front); } 

  // public protected override SetParent(Item : IItem) : void;
    protected internal new void SetParent(Elrevia.Vcl.Design.Designer.IItem Item)
    {
    }
    

  // public protected override Show() : void;
    protected internal new void Show()
    {
    }
    
    void IInternalItem.Show() { this.Show(); } 

  // public protected override GetMarked() : Boolean;
    protected internal new bool GetMarked()
    { return false; }
    
    bool IInternalItem.Marked { get { return this.GetMarked(); } set { this.SetMarked(value); } }

  // public protected override SetMarked(Value : Boolean) : void;
    protected internal new void SetMarked(bool Value)
    {
    } // SetMarked
    

    
 // public protected override FlipChildren() : void;
    protected internal new void FlipChildren()
    {
    } // FlipChildren
    
    void IInternalItem.FlipChildren() { this.FlipChildren(); } 

    
// public constructor Create_(component : Component; const Designer : IDesigner);
  public TNonControlItem(System.ComponentModel.Component Component, Elrevia.Vcl.Design.DesignIntf.IDesigner Designer) : base(Component, Designer)
   {
   }

// public constructor Create_(persistent : MarshalByRefObject; const Designer : IDesigner);
  public TNonControlItem(System.MarshalByRefObject Persistent, Elrevia.Vcl.Design.DesignIntf.IDesigner Designer) : base(Persistent, Designer)
   {
   }
  
  static TNonControlItem()
   {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
   }

  
  protected internal new Elrevia.Vcl.Design.Designer.IItem GetChildren(int Index) { return base.GetChildren(Index); }
    
    Elrevia.Vcl.Design.Designer.IItem IInternalItem.this[int Index] { get { return this.GetChildren(Index); } }

    protected internal new int GetChildCount() { return base.GetChildCount(); }
    
    int IInternalItem.ChildCount { get { return this.GetChildCount(); } }

    protected internal new Elrevia.Vcl.Design.DesignIntf.IComponentEditor GetEditor() { return base.GetEditor(); }
    
    Elrevia.Vcl.Design.DesignIntf.IComponentEditor IInternalItem.Editor { get { return this.GetEditor(); } }

    protected internal new bool Contains(Elrevia.Vcl.Design.Designer.IItem Item) { return base.Contains(Item); }
    
    bool Elrevia.Vcl.Design.Designer.IItem.Contains(Elrevia.Vcl.Design.Designer.IItem Item) { return this.Contains(Item); } 

    protected internal new void Delete() { base.Delete(); }
    
    void Elrevia.Vcl.Design.Designer.IItem.Delete() { this.Delete(); } 

    protected internal new bool Equals(Elrevia.Vcl.Design.Designer.IItem Item) { return base.Equals(Item); }
    
    bool Elrevia.Vcl.Design.Designer.IItem.Equals(Elrevia.Vcl.Design.Designer.IItem Item) { return this.Equals(Item); } 

    protected internal new Elrevia.Vcl.Types.TRect GetExtendedRect() { return base.GetExtendedRect(); }
    
    Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.ExtendedRect { get { return this.GetExtendedRect(); } }

    protected internal new Elrevia.Vcl.Types.TRect GetClientRect() { return base.GetClientRect(); }
    
    Elrevia.Vcl.Types.TRect Elrevia.Vcl.Design.Designer.IItem.ClientRect { get { return this.GetClientRect(); } }

    protected internal new bool IsContainer() { return base.IsContainer(); }
    
    bool Elrevia.Vcl.Design.Designer.IItem.IsContainer() { return this.IsContainer(); } 

    protected internal new bool HasSelectableChildren() { return base.HasSelectableChildren(); }
    
    bool Elrevia.Vcl.Design.Designer.IItem.HasSelectableChildren() { return this.HasSelectableChildren(); } 

    protected internal new void Edit() { base.Edit(); }
    
    void Elrevia.Vcl.Design.Designer.IItem.Edit() { this.Edit(); } 
 } // TNonControlItem
 
  
}
