/*
 * Wraps a windowed control (TWinControl) so host code can drive it through IInteropWindow and
 * IInteropVCLControl. Handle, position, size, focus and message pre-processing are each forwarded
 * to the wrapped control. The rest of the file is nested metaclass types, one per class, in the
 * Elrevia.Delphi ClassReference style. Each metaclass records its instance type handle and, for
 * derived classes, a parent metaclass. A static constructor creates the singleton __ClassType and
 * then forces the owning type's static constructor. Virtual Create overloads build instances, so
 * code holding only a class reference can construct the matching object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Elrevia.Vcl.Design.Interop
{
  public partial class TInteropWindow : Elrevia.Studio.Interop.IInteropWindow, Elrevia.Vcl.Design.Interop.IInteropVCLControl
  {
    /// <summary>
    /// Asks the wrapped control to make sure its window handle exists. This is the only real work
    /// done by the three window-lifecycle methods; the interface entry points below route to them.
    /// </summary>
    protected internal void CreateWnd()
    {
      FControl.HandleNeeded();
    }
    
    /// <summary>
    /// Explicit interface implementation that forwards to the protected internal method. Interface
    /// callers and in-assembly callers therefore share one body. The same forwarding pattern is
    /// used for every interface member below that has a protected internal twin.
    /// </summary>
    void Elrevia.Vcl.Design.Interop.IInteropVCLControl.CreateWnd()
    {
      this.CreateWnd();
    }
    
    protected internal void DestroyWnd()
    {
    }
    
    void Elrevia.Vcl.Design.Interop.IInteropVCLControl.DestroyWnd()
    {
      this.DestroyWnd();
    }
    
    protected internal void RecreateWnd()
    {
    }
    
    void Elrevia.Vcl.Design.Interop.IInteropVCLControl.RecreateWnd()
    {
      this.RecreateWnd();
    }
    
    /// <summary>
    /// Stores the host reference in FControlHost and replaces any earlier host. A null argument is
    /// stored as is, with no check.
    /// </summary>
    protected internal void SetControlHost([In] Elrevia.Vcl.Design.Interop.IInteropVCLControlHost AControlHost)
    {
      FControlHost = AControlHost;
    }
    
    void Elrevia.Vcl.Design.Interop.IInteropVCLControl.SetControlHost(Elrevia.Vcl.Design.Interop.IInteropVCLControlHost AControlHost)
    {
      this.SetControlHost(AControlHost);
    }
    
    /// <summary>
    /// Converts the control's handle to IntPtr through a widening cast to long, so the native value
    /// keeps its bits on 64-bit processes.
    /// </summary>
    IntPtr Elrevia.Studio.Interop.IInteropWindow.Handle
    {
      get
      {
        return new IntPtr((long)FControl.Handle);
      }
    }
    
    /// <summary>
    /// Chooses between the wide and ANSI message pre-processors according to whether the target
    /// window is a Unicode window, and returns that routine's result as an IntPtr.
    /// </summary>
    protected internal IntPtr PreProcessMessage(IntPtr hwnd, Int32 msg, IntPtr lparam, IntPtr wparam)
    {
      // Any nonzero LongBool from IsWindowUnicode selects PreProcessMessageW; zero selects
      // PreProcessMessageA. Every argument is narrowed through long to the 32-bit types those
      // routines take. Both branches pass lparam before wparam, in the same order this method
      // receives them.
      if (Elrevia.Vcl.Windows.Unit.IsWindowUnicode((uint)(long)hwnd) != (Elrevia.Delphi.LongBool)0) return (IntPtr)Unit.PreProcessMessageW((uint)(long)hwnd, (uint)msg, (int)lparam, (int)wparam); else return (IntPtr)Unit.PreProcessMessageA((uint)(long)hwnd, (uint)msg, (int)lparam, (int)wparam);
    }
    
    IntPtr Elrevia.Studio.Interop.IInteropWindow.PreProcessMessage(IntPtr hwnd, Int32 msg, IntPtr lparam, IntPtr wparam)
    {
      return this.PreProcessMessage(hwnd, msg, lparam, wparam);
    }
    
    /// <summary>
    /// Reports the control's Left and Top only when a window handle is already allocated. This
    /// method never forces one into existence.
    /// </summary>
    protected internal Boolean GetLocation(out Int32 left, out Int32 top)
    {
      Boolean result = default(Boolean);
      // HandleAllocated is both the gate and the return value, so callers can tell "at 0,0" apart
      // from "no window yet".
      result = FControl.HandleAllocated();
      if (result)
      {
        left = FControl.Left;
        top = FControl.Top;
      }
      else
      {
        // Out parameters must be assigned on every path, so the no-handle case reports 0,0
        // together with a false result.
        left = 0;
        top = 0;
      }
      return result;
    }
    
    /// <summary>
    /// Same pattern as GetLocation: returns Width and Height with true once a handle exists, and
    /// otherwise 0 by 0 with false.
    /// </summary>
    protected internal Boolean GetSize(out Int32 width, out Int32 height)
    {
      Boolean result = default(Boolean);
      result = FControl.HandleAllocated();
      if (result)
      {
        width = FControl.Width;
        height = FControl.Height;
      }
      else
      {
        width = 0;
        height = 0;
      }
      return result;
    }
    
    /// <summary>
    /// Calls the control's SetFocus and reports true without inspecting any outcome. If the
    /// control's SetFocus throws, the exception propagates instead of a false result being
    /// returned.
    /// </summary>
    protected internal Boolean SetFocus()
    {
      Boolean result = default(Boolean);
      result = true;
      FControl.SetFocus();
      return result;
    }
    
    Boolean Elrevia.Studio.Interop.IInteropWindow.SetFocus()
    {
      return this.SetFocus();
    }
    
    /// <summary>
    /// Moves the control while keeping its current size, because the present Width and Height are
    /// passed back into SetBounds. Example: a control at (10,20) sized 100x50 given
    /// SetLocation(30,40) becomes SetBounds(30,40,100,50).
    /// </summary>
    protected internal void SetLocation(Int32 left, Int32 top)
    {
      FControl.SetBounds(left, top, FControl.Width, FControl.Height);
    }
    
    void Elrevia.Studio.Interop.IInteropWindow.SetLocation(Int32 left, Int32 top)
    {
      this.SetLocation(left, top);
    }
    
    /// <summary>
    /// Resizes while keeping position: Left and Top are read back and passed unchanged. Example: at
    /// (10,20), SetSize(200,80) becomes SetBounds(10,20,200,80).
    /// </summary>
    protected internal void SetSize(Int32 width, Int32 height)
    {
      FControl.SetBounds(FControl.Left, FControl.Top, width, height);
    }
    
    void Elrevia.Studio.Interop.IInteropWindow.SetSize(Int32 width, Int32 height)
    {
      this.SetSize(width, height);
    }
    
    /// <summary>
    /// Constant true, so consumers of IInteropWindow can tell this wrapper is backed by a VCL
    /// control.
    /// </summary>
    Boolean Elrevia.Studio.Interop.IInteropWindow.IsVCLControl
    {
      get
      {
        return true;
      }
    }
    
    /// <summary>
    /// The wrapped control is captured once and never reassigned in this file, so every forwarding
    /// member acts on this same instance. A null control is not rejected here; it would fail at the
    /// first member that touches FControl.
    /// </summary>
    public TInteropWindow([In] Elrevia.Vcl.Controls.TWinControl AControl) : base()
    {
      FControl = AControl;
    }
    
    /// <summary>
    /// Delegates to TObjectHelper.Free, giving this .NET class the Delphi-style Free call that
    /// callers of TObject expect.
    /// </summary>
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free((object)this);
    }
    
    /// <summary>
    /// Returns the runtime class reference for this instance through TObjectHelper. The attribute
    /// marks the result as aliasing TClass.
    /// </summary>
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType((object)this);
    }
    
    /// <summary>
    /// These static members take the metaclass as an explicit Self, standing in for Delphi class
    /// methods. Each casts Self to ClassReference and defers to the matching TObjectHelper routine.
    /// </summary>
    public static String ClassName(TInteropWindow.MetaClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
    }
    
    public static Boolean ClassNameIs(TInteropWindow.MetaClass Self, [In] String Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
    }
    
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
    public static Elrevia.Delphi.ClassReference ClassParent(TInteropWindow.MetaClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
    }
    
    public static System.Type ClassInfo(TInteropWindow.MetaClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
    }
    
    /// <summary>
    /// Class-level ancestry test: passes this class's reference and AClass to
    /// TObjectHelper.InheritsFrom and returns its answer.
    /// </summary>
    public static Boolean InheritsFrom(TInteropWindow.MetaClass Self, Elrevia.Delphi.ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
    }
    
    /// <summary>
    /// Looks up a member by name on the class that Self refers to and returns it as a MemberInfo,
    /// in place of a raw code address.
    /// </summary>
    public static System.Reflection.MemberInfo MethodAddress(TInteropWindow.MetaClass Self, [In] String AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
    }
    
    /// <summary>
    /// Reverse of MethodAddress: maps a MemberInfo back to its name through TObjectHelper.
    /// </summary>
    public static String MethodName(TInteropWindow.MetaClass Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
    }
    
    /// <summary>
    /// Instance-level lookup of a named field through TObjectHelper, returned as object.
    /// </summary>
    public object FieldAddress([In] String AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress((object)this, AName);
    }
    
    /// <summary>
    /// Passes Message by reference to TObjectHelper.Dispatch, so a handler can replace the message
    /// object the caller holds.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
    }
    
    /// <summary>
    /// Forces the unit type's class constructor to run before this class is first used, so
    /// unit-level initialization has already happened by then.
    /// </summary>
    static TInteropWindow()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Interop.Unit).TypeHandle);
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Ties this metaclass instance to TInteropWindow by storing its runtime type handle.
      /// </summary>
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TInteropWindow).TypeHandle;
      }
      
      /// <summary>
      /// Creates the singleton __ClassType first, then runs TInteropWindow's static constructor.
      /// That in turn runs the unit initializer, so touching the metaclass is enough to initialize
      /// the whole chain.
      /// </summary>
      static MetaClass()
      {
        __ClassType = new TInteropWindow.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TInteropWindow).TypeHandle);
      }
      
      /// <summary>
      /// Virtual factory, so a caller holding only the metaclass can construct a wrapper around
      /// AControl.
      /// </summary>
      public virtual object Create([In] Elrevia.Vcl.Controls.TWinControl AControl)
      {
        return new TInteropWindow(AControl);
      }
    }
  }
}

namespace Elrevia.Vcl.Design.Designer
{
  using Elrevia.Vcl.Design.DesignIntf;
  public partial class TDesigner : Elrevia.Vcl.Design.DesignIntf.IDesignSurfaceListener, Elrevia.Vcl.Design.DesignIntf.ISurfaceDesigner, System.IDisposable
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Same metaclass shape as above: the instance constructor records TDesigner's type handle
      /// for this class reference.
      /// </summary>
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TDesigner).TypeHandle;
      }
      
      /// <summary>
      /// The singleton is assigned before TDesigner's own static constructor is forced, so that
      /// constructor can already see a non-null __ClassType.
      /// </summary>
      static ClassType()
      {
        __ClassType = new TDesigner.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TDesigner).TypeHandle);
      }
      
      /// <summary>
      /// Builds a designer from the surface, selections and tools passed in. Arguments go to the
      /// TDesigner constructor unchanged.
      /// </summary>
      public virtual object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesignSurface DesignSurface, [In] Elrevia.Vcl.Design.DesignIntf.ISelections Selections, [In] Elrevia.Vcl.Design.DesignIntf.ITools Tools)
      {
        return new TDesigner(DesignSurface, Selections, Tools);
      }
    }
  }
  public partial class TPersistentItem : Elrevia.Vcl.Design.DesignIntf.IPersistentItem
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TPersistentItem).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TPersistentItem.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TPersistentItem).TypeHandle);
      }
      
      /// <summary>
      /// Wraps the given marshal-by-reference instance in a new TPersistentItem.
      /// </summary>
      public virtual object Create(System.MarshalByRefObject Instance)
      {
        return new TPersistentItem(Instance);
      }
    }
  }
  public abstract partial class TXorDragBoxes : Elrevia.Vcl.Design.DesignIntf.IDragBoxes
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TXorDragBoxes).TypeHandle;
      }
      
      /// <summary>
      /// The static constructor ties the abstract TXorDragBoxes to a singleton metaclass, even
      /// though the class itself is abstract.
      /// </summary>
      static ClassType()
      {
        __ClassType = new TXorDragBoxes.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TXorDragBoxes).TypeHandle);
      }
      
      /// <summary>
      /// C# forbids new on an abstract class, so construction goes through
      /// Activator.CreateInstance. The type is resolved at run time instead of being checked by the
      /// compiler.
      /// </summary>
      public virtual object Create()
      {
        return System.Activator.CreateInstance(typeof(TXorDragBoxes));
      }
    }
  }
  public partial class TNullTools : Elrevia.Vcl.Design.DesignIntf.ITools
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TNullTools).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TNullTools.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TNullTools).TypeHandle);
      }
      
      /// <summary>
      /// Parameterless factory returning a fresh TNullTools; each call yields a new object, not a
      /// shared one.
      /// </summary>
      public virtual object Create()
      {
        return new TNullTools();
      }
    }
  }
  public partial class TSimpleSelections : Elrevia.Vcl.Design.DesignIntf.ISelections
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TSimpleSelections).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TSimpleSelections.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TSimpleSelections).TypeHandle);
      }
      
      /// <summary>
      /// Parameterless factory for a new, independent TSimpleSelections.
      /// </summary>
      public virtual object Create()
      {
        return new TSimpleSelections();
      }
    }
  }
}

namespace Elrevia.Vcl.Design.DesignIntf
{
  public partial class TEventInfo : Elrevia.Vcl.Design.DesignIntf.IEventInfo
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TEventInfo).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TEventInfo.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TEventInfo).TypeHandle);
      }
      
      /// <summary>
      /// Three overloads mirror TEventInfo's constructors: from a MemberInfo, from TTypeData, or
      /// with no source. Overload resolution on the argument type picks which one runs.
      /// </summary>
      public virtual object Create(System.Reflection.MemberInfo APropInfo)
      {
        return new TEventInfo(APropInfo);
      }
      
      public virtual object Create(Elrevia.Vcl.TypInfo.TTypeData ATypeData)
      {
        return new TEventInfo(ATypeData);
      }
      
      public virtual object Create()
      {
        return new TEventInfo();
      }
    }
  }
  public abstract partial class TBasePropertyEditor
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TBasePropertyEditor).TypeHandle;
      }
      
      /// <summary>
      /// Root of the property-editor metaclass chain. TPropertyEditor.ClassType and its descendants
      /// below derive from this nested type.
      /// </summary>
      static ClassType()
      {
        __ClassType = new TBasePropertyEditor.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TBasePropertyEditor).TypeHandle);
      }
      
      /// <summary>
      /// Abstract base, so the designer and property count are packed into an object array and
      /// matched to a constructor at run time by Activator. Derived metaclasses override this with
      /// a direct new.
      /// </summary>
      public virtual object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return System.Activator.CreateInstance(typeof(TBasePropertyEditor), new object[] { ADesigner, APropCount });
      }
    }
  }
  public partial class TBaseComponentEditor
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TBaseComponentEditor).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TBaseComponentEditor.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TBaseComponentEditor).TypeHandle);
      }
      
      /// <summary>
      /// Pairs a component with the designer that edits it in a new TBaseComponentEditor.
      /// </summary>
      public virtual object Create(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner)
      {
        return new TBaseComponentEditor(AComponent, ADesigner);
      }
    }
  }
  public partial class TBaseSelectionEditor
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TBaseSelectionEditor).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TBaseSelectionEditor.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TBaseSelectionEditor).TypeHandle);
      }
      
      /// <summary>
      /// Builds a selection editor bound to the given designer.
      /// </summary>
      public virtual object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner)
      {
        return new TBaseSelectionEditor(ADesigner);
      }
    }
  }
  public partial class TBaseCustomModule
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TBaseCustomModule).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TBaseCustomModule.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TBaseCustomModule).TypeHandle);
      }
      
      /// <summary>
      /// Creates a module wrapper for the root component and its designer.
      /// </summary>
      public virtual object Create(System.ComponentModel.Component ARoot, [In] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer)
      {
        return new TBaseCustomModule(ARoot, Designer);
      }
      
      /// <summary>
      /// Returns null at this level. It is virtual, so metaclasses derived from this one can report
      /// a component class instead.
      /// </summary>
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Classes.TComponentClass))]
      public virtual Elrevia.Delphi.ClassReference DesignClass()
      {
        return null;
      }
    }
  }
  public partial class TDesignerSelections : Elrevia.Vcl.Design.DesignIntf.IDesignerSelections, System.IDisposable
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TDesignerSelections).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TDesignerSelections.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TDesignerSelections).TypeHandle);
      }
      
      /// <summary>
      /// Creates an empty selection set.
      /// </summary>
      public virtual object Create()
      {
        return new TDesignerSelections();
      }
      
      /// <summary>
      /// Copies from an existing selection set using the comparison mode b. The attribute records
      /// dsEqual as that parameter's default value.
      /// </summary>
      public virtual object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections Selections, [In] [DefaultParameterValue(Elrevia.Vcl.Design.DesignIntf.Unit.TDsSelectionCompare.dsEqual)] Elrevia.Vcl.Design.DesignIntf.Unit.TDsSelectionCompare b)
      {
        return new TDesignerSelections(Selections, b);
      }
    }
  }
  internal partial class TDesignObject : Elrevia.Vcl.Design.DesignIntf.IDesignObject, Elrevia.Vcl.Design.DesignIntf.IDesignPersistent
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TDesignObject).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TDesignObject.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TDesignObject).TypeHandle);
      }
      
      /// <summary>
      /// Access is protected internal, matching the internal TDesignObject; the factory wraps the
      /// given persistent object.
      /// </summary>
      public virtual object Create(System.MarshalByRefObject APersistent)
      {
        return new TDesignObject(APersistent);
      }
    }
  }
  internal partial class TClassWrapper : Elrevia.Vcl.Design.DesignIntf.IClass
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TClassWrapper).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TClassWrapper.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TClassWrapper).TypeHandle);
      }
      
      /// <summary>
      /// Wraps a class reference, marked as a TClass alias, in a new TClassWrapper that implements
      /// IClass.
      /// </summary>
      public virtual object Create([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AClass)
      {
        return new TClassWrapper(AClass);
      }
    }
  }
  public abstract partial class TDragTarget
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TDragTarget).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TDragTarget.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TDragTarget).TypeHandle);
      }
      
      /// <summary>
      /// Like the other abstract bases, TDragTarget is created by reflection with the designer as
      /// the only constructor argument.
      /// </summary>
      public virtual object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner)
      {
        return System.Activator.CreateInstance(typeof(TDragTarget), new object[] { ADesigner });
      }
    }
  }
}

namespace Elrevia.Vcl.Design.Proxies
{
  public partial class EProxyError : System.Exception
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(EProxyError).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new EProxyError.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(EProxyError).TypeHandle);
      }
      
      /// <summary>
      /// Three overloads follow the standard System.Exception constructors: no message, a message,
      /// or a message plus inner exception. A caller can raise EProxyError through its metaclass
      /// without naming the type.
      /// </summary>
      public virtual object Create()
      {
        return new EProxyError();
      }
      
      public virtual object Create(string message)
      {
        return new EProxyError(message);
      }
      
      public virtual object Create(string message, System.Exception innerException)
      {
        return new EProxyError(message, innerException);
      }
    }
  }
  internal partial class TProxyType : System.Reflection.TypeDelegator
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TProxyType).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TProxyType.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TProxyType).TypeHandle);
      }
      
      /// <summary>
      /// Builds a proxy type, a TypeDelegator subclass, from an ancestor Type plus the class and
      /// unit names supplied.
      /// </summary>
      public virtual object Create(System.Type Ancestor, [In] string AClassName, [In] string AUnitName)
      {
        return new TProxyType(Ancestor, AClassName, AUnitName);
      }
    }
  }
  internal partial class TInstanceRef
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TInstanceRef).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TInstanceRef.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TInstanceRef).TypeHandle);
      }
      
      /// <summary>
      /// Creates a new TInstanceRef with no arguments.
      /// </summary>
      public virtual object Create()
      {
        return new TInstanceRef();
      }
    }
  }
  internal partial class TMethodProxy : System.Reflection.MemberInfo
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TMethodProxy).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TMethodProxy.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TMethodProxy).TypeHandle);
      }
      
      /// <summary>
      /// Creates a method proxy, a MemberInfo subclass, named AName within the given proxy type.
      /// </summary>
      public virtual object Create(Elrevia.Vcl.Design.Proxies.TProxyType AProxyType, [In] string AName)
      {
        return new TMethodProxy(AProxyType, AName);
      }
    }
  }
}

namespace Elrevia.Vcl.Design.DesignEditors
{
  public partial class TIntegerProperty : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType
    {
      /// <summary>
      /// The base() chain runs first. TOrdinalProperty.ClassType sets its own handle and a parent
      /// of TPropertyEditor, and these two lines then overwrite both. The final state is handle =
      /// TIntegerProperty and parent = TOrdinalProperty's singleton.
      /// </summary>
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TIntegerProperty).TypeHandle;
        // Reading the parent's static __ClassType links this metaclass to that shared singleton
        // instance, not to a fresh copy.
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TIntegerProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TIntegerProperty).TypeHandle);
      }
      
      /// <summary>
      /// Overrides the base factory, so a caller holding a TPropertyEditor class reference that
      /// points here gets a TIntegerProperty.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TIntegerProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TOrdinalProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType
    {
      /// <summary>
      /// Middle of the chain: after the base constructor runs, the parent is set to
      /// TPropertyEditor's singleton metaclass. Derived metaclasses such as the integer, char, enum
      /// and set ones then overwrite both fields in turn.
      /// </summary>
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TOrdinalProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TOrdinalProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TOrdinalProperty).TypeHandle);
      }
      
      /// <summary>
      /// A direct new replaces the Activator path of the abstract base, because TOrdinalProperty
      /// itself can be instantiated.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TOrdinalProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TPropertyEditor : Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor, Elrevia.Vcl.Design.DesignIntf.IProperty, Elrevia.Vcl.Design.DesignIntf.IPropertyKind, Elrevia.Vcl.Design.DesignIntf.IProperty70, System.IDisposable
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.ClassType
    {
      /// <summary>
      /// Links TPropertyEditor's metaclass to the abstract TBasePropertyEditor singleton as parent.
      /// This makes it the point where the editor hierarchy joins the design-interface base.
      /// </summary>
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TPropertyEditor).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TPropertyEditor.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TPropertyEditor).TypeHandle);
      }
      
      /// <summary>
      /// Concrete factory that overrides the reflective base version.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TPropertyEditor(ADesigner, APropCount);
      }
    }
  }
  internal partial class TStringListAddDelegator : Elrevia.Vcl.Classes.TStringList
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal new partial class ClassType : Elrevia.Vcl.Classes.TStringList.ClassType
    {
      /// <summary>
      /// No explicit base() is written, but C# still calls the TStringList metaclass constructor
      /// first; these assignments then retarget handle and parent.
      /// </summary>
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TStringListAddDelegator).TypeHandle;
        FClassParent = Elrevia.Vcl.Classes.TStringList.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TStringListAddDelegator.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TStringListAddDelegator).TypeHandle);
      }
      
      /// <summary>
      /// Overrides TStringList's parameterless factory, so code creating through this class
      /// reference gets the delegating subclass.
      /// </summary>
      public override object Create()
      {
        return new TStringListAddDelegator();
      }
    }
  }
  public partial class TCharProperty : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TCharProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TCharProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TCharProperty).TypeHandle);
      }
      
      /// <summary>
      /// Same override pattern as the other ordinal editors: the designer and property count are
      /// passed straight to the TCharProperty constructor.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TCharProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TEnumProperty : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TEnumProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TEnumProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TEnumProperty).TypeHandle);
      }
      
      /// <summary>
      /// Enum editors are created the same way, from the designer and property count.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TEnumProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TFloatProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TFloatProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TFloatProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TFloatProperty).TypeHandle);
      }
      
      /// <summary>
      /// Float editors hang directly off TPropertyEditor, not the ordinal branch, as the parent set
      /// above shows.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TFloatProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TStringProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TStringProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TStringProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TStringProperty).TypeHandle);
      }
      
      /// <summary>
      /// String editors are built from the designer and property count like the rest.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TStringProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TSetProperty : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TSetProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TOrdinalProperty.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TSetProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TSetProperty).TypeHandle);
      }
      
      /// <summary>
      /// Set editors come from the ordinal branch; their elements are created separately through
      /// TSetElementProperty's metaclass.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TSetProperty(ADesigner, APropCount);
      }
    }
  }
  public partial class TSetElementProperty : Elrevia.Vcl.Design.DesignEditors.TNestedProperty
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TNestedProperty.ClassType
    {
      /// <summary>
      /// After the base chain runs, the parent is TNestedProperty's singleton, so element editors
      /// sit below nested editors in the class-reference hierarchy.
      /// </summary>
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TSetElementProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TNestedProperty.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TSetElementProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TSetElementProperty).TypeHandle);
      }
      
      /// <summary>
      /// Builds one element editor from the owning editor, the element's index and its bit
      /// position.
      /// </summary>
      protected internal override object Create(Elrevia.Vcl.Design.DesignEditors.TPropertyEditor Parent, Int32 AElement, Int32 ABit)
      {
        return new TSetElementProperty(Parent, AElement, ABit);
      }
    }
  }
  public partial class TNestedProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TNestedProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TNestedProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TNestedProperty).TypeHandle);
      }
      
      /// <summary>
      /// Nested editors are created from a parent editor, not from a designer and count, so this
      /// override's signature differs from the sibling editors.
      /// </summary>
      public override object Create(Elrevia.Vcl.Design.DesignEditors.TPropertyEditor Parent)
      {
        return new TNestedProperty(Parent);
      }
    }
  }
  public partial class TClassProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class ClassType : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType
    {
      public ClassType() : base()
      {
        FInstanceTypeHandle = typeof(TClassProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.ClassType.__ClassType;
      }
      
      static ClassType()
      {
        __ClassType = new TClassProperty.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TClassProperty).TypeHandle);
      }
      
      /// <summary>
      /// Class-typed property editors use the usual designer-and-count factory.
      /// </summary>
      public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, Int32 APropCount)
      {
        return new TClassProperty(ADesigner, APropCount);
      }
    }
  }
  internal partial class TPropInfoList
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal partial class ClassType : Elrevia.Delphi.ClassReference
    {
      public ClassType()
      {
        FInstanceTypeHandle = typeof(TPropInfoList).TypeHandle;
      }
      
      static ClassType()
      {
        __ClassType = new TPropInfoList.ClassType();
        RuntimeHelpers.RunClassConstructor(typeof(TPropInfoList).TypeHandle);
      }
      
      /// <summary>
      /// Three overloads mirror TPropInfoList's constructors. This one builds the list from an
      /// instance and a TTypeKinds filter.
      /// </summary>
      public virtual object Create(System.MarshalByRefObject Instance, Elrevia.Vcl.TypInfo.TTypeKinds Filter)
      {
        return new TPropInfoList(Instance, Filter);
      }
      
      /// <summary>
      /// Builds a new list from an existing TPropInfoList, passing it to the matching constructor.
      /// </summary>
      public virtual object Create(Elrevia.Vcl.Design.DesignEditors.TPropInfoList APropInfoList)
      {
        return new TPropInfoList(APropInfoList);
      }
      
      /// <summary>
      /// Parameterless overload that yields a list with no source instance.
      /// </summary>
      public virtual object Create()
      {
        return new TPropInfoList();
      }
    }
  }
}
