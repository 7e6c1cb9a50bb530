/*
 * Defines a base for Windows Forms controls whose activation is deferred until it is first needed,
 * along with the class-reference and unit-initialisation code around it. A TNetControlWrapper
 * subclass fills a TNetControlData record with an assembly name and a control name in
 * InitControlData. Init calls InitControlData right after creating that record and before it
 * registers a window message. When the window handle is created, that message is posted to the
 * control's own handle; WndProc later catches it and calls ActivateControl, and GetControl also
 * calls ActivateControl, so activation happens on whichever comes first and is skipped once
 * Activator reports it is active. Each type has a nested Meta class derived from TClass whose
 * static Instance creates instances and links to its parent metaclass. The sealed unit classes
 * force the class constructors of the units they depend on to run before their own empty init.
 */
namespace Elrevia.Vcl {
using System;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Elrevia.Vcl.Units;
  /// <summary>
  /// Holds the two names that ActivateControl passes to Activator.Activate. Nothing checks them, so
  /// null or empty names reach Activate unchanged. Its object-style members all forward to
  /// TObjectHelper.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControlWrapper")]
public class TNetControlData
{
    /// <summary>
    /// First argument of Activator.Activate; the subclass's InitControlData is expected to set it.
    /// </summary>
    public string AssemblyName;
    /// <summary>
    /// Second argument of Activator.Activate, read together with AssemblyName.
    /// </summary>
    public string ControlName;
    /// <summary>
    /// Forwards to TObjectHelper.Free with this instance; the class itself holds only two strings.
    /// </summary>
    public void Free() {
        TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// Returns this instance's class reference from TObjectHelper, typed as TClass.
    /// </summary>
    [return: Elrevia.Delphi.TAliasType(typeof(TClass))]
    public TClass ClassType() {
       return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// The class-level methods from here on are static and take the metaclass object (normally
    /// MetaTNetControlData.Instance) as Self in place of an instance; each forwards unchanged to
    /// the matching TObjectHelper call.
    /// </summary>
    [TMethodAttribute(4u)]
    // class
    public static string ClassName(TNetControlData.MetaTNetControlData Self) {
        return TObjectHelper.ClassName(Self);
    }
    
    [TMethodAttribute(4u)]
    // class
    public static bool ClassNameIs(
      TNetControlData.MetaTNetControlData Self,
      [In] string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [TMethodAttribute(4u)]
    // class
    [return: Elrevia.Delphi.TAliasType(typeof(TClass))]
    public static TClass ClassParent(TNetControlData.MetaTNetControlData Self) {
        return TObjectHelper.ClassParent(Self);
    }
    
    [TMethodAttribute(4u)]
    // class
    public static Type ClassInfo(TNetControlData.MetaTNetControlData Self) {
        return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethodAttribute(4u)]
    // class
    public static bool InheritsFrom(TNetControlData.MetaTNetControlData Self, 
      TClass AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethodAttribute(4u)]
    // class
    public static MemberInfo MethodAddress(
      TNetControlData.MetaTNetControlData Self,
      [In] string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethodAttribute(4u)]
    // class
    public static string MethodName(
      TNetControlData.MetaTNetControlData Self,
      MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// Instance-level lookup by name that returns the result as object; the lookup itself is done
    /// by TObjectHelper.
    /// </summary>
    public object FieldAddress(
      [In] string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by ref, so whatever TObjectHelper routes it to can replace it and the
    /// caller sees the new value.
    /// </summary>
    public void Dispatch(ref object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Metaclass for TNetControlData: it records the described type's handle and builds instances
    /// through Create. Its static constructor sets Instance first and then forces TNetControlData's
    /// class constructor, which in turn initialises the NetControlWrapper unit before the metaclass
    /// is used.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTNetControlData: TClass {
        public static MetaTNetControlData Instance;
        public MetaTNetControlData() { FInstanceTypeHandle = typeof(TNetControlData).TypeHandle; }
        static MetaTNetControlData() { Instance = new MetaTNetControlData();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlData).TypeHandle);
        }

/// <summary>
/// Returns a new TNetControlData whose two names are still null.
/// </summary>
public virtual object Create() {
            object result = new TNetControlData();
        return result;
    }

    }
    
    
    /// <summary>
    /// Runs the NetControlWrapper unit's class constructor, and through it the units that unit
    /// depends on, before TNetControlData is first used.
    /// </summary>
    static TNetControlData() {
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControlWrapper).TypeHandle);

    }
    public TNetControlData() {
    }
}
  
/// <summary>
/// Event signature made of a sender and a standard EventArgs.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControlWrapper")]
    public delegate void TNetEventHandler(object Sender, EventArgs AArgs);
  /// <summary>
  /// Abstract base for deferred-activation controls. Subclasses implement only InitControlData; the
  /// lifecycle overrides below make ActivateControl run when the posted message arrives or when
  /// GetControl is first called, whichever is earlier.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControlWrapper")]
public abstract class TNetControlWrapper
: TNetControl
{
    /// <summary>
    /// Message number from RegisterWindowMessage, set at the end of Init and 0 until then. The same
    /// string gives the same number in every process of the session, so the value stays consistent
    /// across processes.
    /// </summary>
    internal int WM_ACTIVATE_CONTROL;
    /// <summary>
    /// Created in Init just before InitControlData fills it. ActivateControl reads it.
    /// </summary>
    internal TNetControlData FControlData; 
    
        /// <summary>
        /// Must set FControlData.AssemblyName and ControlName. Init calls it after FControlData
        /// exists and before the message is registered.
        /// </summary>
        protected internal abstract void InitControlData();


    /// <summary>
    /// Activates before asking the base for the control, so the returned control comes after
    /// activation has been attempted. Once Activator.Active is true, the extra call does nothing.
    /// </summary>
    protected internal override Control GetControl() {
        ActivateControl();
        Control result = base.GetControl();
        return result;
    }

    /// <summary>
    /// The base creates the window first so that Handle is valid. PostMessage then queues
    /// WM_ACTIVATE_CONTROL and returns at once, so activation runs later, when the message loop
    /// hands the message to WndProc, rather than during handle creation. The result of PostMessage
    /// is ignored.
    /// </summary>
    protected internal override void CreateHandle() {
        base.CreateHandle();
        Windows.PostMessage(Handle, 
              (uint)WM_ACTIVATE_CONTROL,
            System.IntPtr.Zero, System.IntPtr.Zero);
    }

    /// <summary>
    /// The activation message is consumed here and never reaches base.WndProc; every other message
    /// goes to the base unchanged.
    /// </summary>
    protected internal override void WndProc(ref TMessage Message) {
        if (Message.Msg == WM_ACTIVATE_CONTROL) 
            ActivateControl();
        else 
            base.WndProc(ref Message);
    }

    /// <summary>
    /// Order matters: base setup comes first, then the data record is created, then the subclass
    /// fills it, and last the message number is registered, which CreateHandle later uses when
    /// posting.
    /// </summary>
    protected internal override void Init() {
        base.Init();
        FControlData = new TNetControlData();
        InitControlData();
        WM_ACTIVATE_CONTROL = (int)Windows.RegisterWindowMessage("Elrevia.Vcl.Activator.Activate");

    }

    /// <summary>
    /// Calls Activator.Activate only while Activator.Active is false, so repeated calls from
    /// GetControl and WndProc are skipped after activation succeeds. Reads FControlData, which Init
    /// must already have created.
    /// </summary>
    protected internal void ActivateControl() {
        if (!Activator.Active) {
            TNetControlData data = FControlData;
            Activator.Activate(data.AssemblyName, data.ControlName);
        }
    }

    /// <summary>
    /// Metaclass for the abstract wrapper. Its parent is TNetControl's metaclass, which continues
    /// the ClassParent chain upward.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTNetControlWrapper: TNetControl.MetaTNetControl {
        public static new MetaTNetControlWrapper Instance;
        public MetaTNetControlWrapper() { FInstanceTypeHandle = typeof(TNetControlWrapper).TypeHandle; FClassParent = TNetControl.MetaTNetControl.Instance; }
        static MetaTNetControlWrapper() { Instance = new MetaTNetControlWrapper();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlWrapper).TypeHandle);
        }

/// <summary>
/// An abstract class cannot be instantiated, so this overload and the two after it return null
/// instead of an instance.
/// </summary>
public override object Create(Component AOwner) {
            object result = null;
        return result;
    }

    public override object Create(Component AOwner, TWinControl AParent) {
            object result = null;
        return result;
    }

    public override object Create(TWinControl AOwnerAndParent) {
            object result = null;
        return result;
    }

    }
    
    
    /// <summary>
    /// Read-only access to FControlData for subclasses; it is null until Init runs.
    /// </summary>
    protected internal TNetControlData ControlData { 
        get { TNetControlData result = FControlData; return result; }
    }

    /// <summary>
    /// Forces the NetControlWrapper unit's class constructor before the wrapper type is first used.
    /// </summary>
    static TNetControlWrapper() {
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControlWrapper).TypeHandle);
    }
    
    /// <summary>
    /// The three constructors pass straight to the matching TNetControl constructors and add no
    /// state of their own; FControlData is created in Init, not here.
    /// </summary>
    public TNetControlWrapper(Component AOwner) 
    : base(AOwner)
    {
    }

    public TNetControlWrapper(Component AOwner, TWinControl AParent) 
    : base(AOwner, AParent)
    {
    }
    
    public TNetControlWrapper(TWinControl AOwnerAndParent) 
    : base(AOwnerAndParent)
    {
    }
}
namespace Units
{
	/// <summary>
	/// User32 imports for this unit. SetLastError lets callers read the Win32 error through
	/// Marshal.GetLastWin32Error, and SuppressUnmanagedCodeSecurity skips the code-access security
	/// stack walk on each call.
	/// </summary>
	sealed class /*unit*/ Windows
	{
	    // External functions -------------------------------------------------------
	
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    [return: THandle]
	    internal static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, 
	      [THandle] IntPtr hWnd, uint Msg, 
	      [THandle] IntPtr wParam, [THandle] IntPtr lParam); 
	
	    /// <summary>
	    /// Reads the window value at nIndex and returns it as an IntPtr; it pairs with the
	    /// SetWindowLong overloads below.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    [return: THandle]
	    internal static extern IntPtr GetWindowLong([THandle] IntPtr hWnd, int nIndex); 
	
	    /// <summary>
	    /// Queues the message on the window's thread and returns without waiting; a nonzero
	    /// LongBool means the message was queued.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    internal static extern Elrevia.Delphi.LongBool PostMessage([THandle] IntPtr hWnd, uint Msg, [THandle] IntPtr wParam, [THandle] IntPtr lParam); 
	
	    /// <summary>
	    /// Returns the same nonzero number for equal strings within a session, or 0 if registration
	    /// fails.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    internal static extern uint RegisterWindowMessage(string lpString); 
	
	    /// <summary>
	    /// Unlike PostMessage, this does not return until the target window procedure has handled
	    /// the message, and it returns that procedure's result.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    [return: THandle]
	    internal static extern IntPtr SendMessage([THandle] IntPtr hWnd, uint Msg, [THandle] IntPtr wParam, [THandle] IntPtr lParam); 
	
	    /// <summary>
	    /// Declared with the Ansi character set, unlike the other imports; returns the previous
	    /// parent's handle.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Ansi, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    [return: THandle]
	    internal static extern IntPtr SetParent([THandle] IntPtr hWndChild, 
	      [THandle] IntPtr hWndNewParent); 
	
	    /// <summary>
	    /// Writes dwNewLong at nIndex and returns the value that was there before.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    [return: THandle]
	    internal static extern IntPtr SetWindowLong([THandle] IntPtr hWnd, int nIndex, 
	      [THandle] IntPtr dwNewLong); 
	
	    /// <summary>
	    /// Overload that marshals a TFNWndProc delegate as a function pointer for installing a
	    /// window procedure. The delegate must stay referenced for as long as the window uses it,
	    /// or the garbage collector may collect it.
	    /// </summary>
	    [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true), 
	     SuppressUnmanagedCodeSecurity]
	    internal static extern IntPtr SetWindowLong([THandle] IntPtr hWnd, int nIndex, TFNWndProc dwNewLong); 
	    // End of external functions ------------------------------------------------
	
		static Windows() { 
			// The listed class constructors run in this order, and all of them finish before init
			// is called.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);

			init();
		}

		/// <summary>
		/// Empty: this unit needs no setup beyond the class constructors above.
		/// </summary>
		internal static void init() {
		}
	
	    // Types --------------------------------------------------------------------
	
	    // Unit types originally declared in interface section ----------------------
	    private /*unit*/ sealed class UnitTypes
	    {
	      /// <summary>
	      /// One private field per name, each typed as the type that name maps to here.
	      /// </summary>
	      private Elrevia.Delphi.LongBool BOOL;
	      private System.IntPtr LPCWSTR;
	      private System.IntPtr PSID;
	      private System.IntPtr PSECURITY_DESCRIPTOR;
	      private System.IntPtr FARPROC;
	      private System.IntPtr TFarProc;
	      private System.IntPtr PROC_22;
	      private System.IntPtr ENUMRESTYPEPROC;
	      private System.IntPtr ENUMRESNAMEPROC;
	      private System.IntPtr ENUMRESLANGPROC;
	      private System.IntPtr TWinTrustSubject;
	      private System.IntPtr HDEVNOTIFY;
	    }
	    // End of unit types originally declared in interface section --------------
	
		// End of types -------------------------------------------------------------
	}
  
  /// <summary>
  /// Unit class for this file. Its static constructor runs the class constructors of its
  /// dependencies, among them NetControl, NetControlContainer, Windows and NetActivator, before its
  /// own empty init.
  /// </summary>
  public sealed class /*unit*/ NetControlWrapper
  {
	static NetControlWrapper() { 
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlWrapper).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControl).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetActivator).TypeHandle);

		init();
	}

	public static void init() {
	}

    // Types --------------------------------------------------------------------

    // Unit types originally declared in interface section ----------------------
    private /*unit*/ sealed class UnitTypes
    {
      /// <summary>
      /// Fields name the three types that this unit declares.
      /// </summary>
      private Elrevia.Vcl.TNetEventHandler TNetEventHandler;
      private Elrevia.Vcl.TNetControlData TNetControlData;
      private Elrevia.Vcl.TNetControlWrapper TNetControlWrapper;
    }
    // End of unit types originally declared in interface section --------------
    
    // End of types -------------------------------------------------------------
  }
}
}
namespace Elrevia.Vcl {
using System;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Elrevia.Vcl.Units;
/// <summary>
/// Both parameters are passed by ref, so a handler can change the message and set Handled, and the
/// caller sees both changes.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControlContainer")]
    public delegate void TMessageEvent(ref TMessage Msg, ref bool Handled);
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControlContainer")]
    public partial class TWndProcHook
    : IDisposable
    {
    /// <summary>
    /// Metaclass for TWndProcHook. Its Create takes no arguments and returns a new hook.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTWndProcHook: TClass {
        public static MetaTWndProcHook Instance;
        public MetaTWndProcHook() { FInstanceTypeHandle = typeof(TWndProcHook).TypeHandle; }
        static MetaTWndProcHook() { Instance = new MetaTWndProcHook();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWndProcHook).TypeHandle);
        }

public virtual object Create() {
            object result = new TWndProcHook();
        return result;
    }

    }
    }
    
    
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControlContainer")]
  public partial class TNetControlContainer : TWinControl
  {
    /// <summary>
    /// Metaclass for TNetControlContainer: each Create overload passes its arguments to the
    /// matching constructor, and its parent is TWinControl's metaclass.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTNetControlContainer: TWinControl.MetaTWinControl {
        public static new MetaTNetControlContainer Instance;
        public MetaTNetControlContainer() { FInstanceTypeHandle = typeof(TNetControlContainer).TypeHandle; FClassParent = TWinControl.MetaTWinControl.Instance; }
        static MetaTNetControlContainer() { Instance = new MetaTNetControlContainer();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlContainer).TypeHandle);
        }

public override object Create(Component AOwner) {
            object result = new TNetControlContainer(AOwner);
        return result;
    }

    public override object Create(Component AOwner, TWinControl AParent) {
            object result = new TNetControlContainer(AOwner,AParent);
        return result;
    }

    public override object Create(TWinControl AOwnerAndParent) {
            object result = new TNetControlContainer(AOwnerAndParent);
        return result;
    }

    }
    
    
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetControl")]
  public partial class TNetControl : TNetControlContainer
  {
    /// <summary>
    /// Metaclass for TNetControl, chained to the container's metaclass, so the ClassParent chain
    /// runs from TNetControl to TNetControlContainer and then to TWinControl.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTNetControl: TNetControlContainer.MetaTNetControlContainer {
        public static new MetaTNetControl Instance;
        public MetaTNetControl() { FInstanceTypeHandle = typeof(TNetControl).TypeHandle; FClassParent = TNetControlContainer.MetaTNetControlContainer.Instance; }
        static MetaTNetControl() { Instance = new MetaTNetControl();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControl).TypeHandle);
        }

public override object Create(Component AOwner) {
            object result = new TNetControl(AOwner);
        return result;
    }

    public override object Create(Component AOwner, TWinControl AParent) {
            object result = new TNetControl(AOwner,AParent);
        return result;
    }

    public override object Create(TWinControl AOwnerAndParent) {
            object result = new TNetControl(AOwnerAndParent);
        return result;
    }

    }
    
    
  }
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetActivator")]
    public partial class TNetObjectActivator
    {
    /// <summary>
    /// Metaclass for TNetObjectActivator; Create passes AOwner, typed as object, to the
    /// constructor.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTNetObjectActivator: TClass {
        public static MetaTNetObjectActivator Instance;
        public MetaTNetObjectActivator() { FInstanceTypeHandle = typeof(TNetObjectActivator).TypeHandle; }
        static MetaTNetObjectActivator() { Instance = new MetaTNetObjectActivator();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetObjectActivator).TypeHandle);
        }

public virtual object Create(object AOwner) {
            object result = new TNetObjectActivator(AOwner);
        return result;
    }

    }
    
    
    }
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.NetActivator")]
    public partial class TNetControlActivator
    : IDisposable
	{
    /// <summary>
    /// Metaclass for TNetControlActivator, with the same single-argument Create as the object
    /// activator above.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTNetControlActivator: TClass {
        public static MetaTNetControlActivator Instance;
        public MetaTNetControlActivator() { FInstanceTypeHandle = typeof(TNetControlActivator).TypeHandle; }
        static MetaTNetControlActivator() { Instance = new MetaTNetControlActivator();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlActivator).TypeHandle);
        }

public virtual object Create(object AOwner) {
            object result = new TNetControlActivator(AOwner);
        return result;
    }

    }
    
    
  }
namespace Units
{
  /// <summary>
  /// Activator unit: forces the System, Classes and Forms class constructors before its empty init.
  /// </summary>
  public sealed class /*unit*/ NetActivator
  {
    static NetActivator() { 
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetActivator).TypeHandle);
        
        
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);

		init();
	}

	public static void init() {
	}

    // Types --------------------------------------------------------------------

    // Unit types originally declared in interface section ----------------------
    private /*unit*/ sealed class UnitTypes
    {
      private Elrevia.Vcl.TNetObjectActivator TNetObjectActivator;
      private Elrevia.Vcl.TNetControlActivator TNetControlActivator;
    }
    // End of unit types originally declared in interface section --------------
    // End of types -------------------------------------------------------------
    }
  
  /// <summary>
  /// Unit for TNetControl: initialises System, NetActivator, NetControlContainer, Controls and
  /// Classes, in that order, before init.
  /// </summary>
  public sealed class /*unit*/ NetControl
  {
	static NetControl() { 
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControl).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetActivator).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);

		init();
	}

	public static void init() {
	}

    // Types --------------------------------------------------------------------

    // Unit types originally declared in interface section ----------------------
    private /*unit*/ sealed class UnitTypes
    {
      private Elrevia.Vcl.TNetControl TNetControl;
    }
    // End of unit types originally declared in interface section --------------
    
    // End of types -------------------------------------------------------------
  }

    /// <summary>
    /// Unit for the container types: forces the class constructors of ten units, including Windows,
    /// Messages, Menus, WinUtils and Forms, before its empty init runs.
    /// </summary>
    public sealed class NetControlContainer
    {
        static NetControlContainer() { 
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);

            init();
        }

        public static void init() {
        }

        // Types --------------------------------------------------------------------

        // Unit types originally declared in interface section ----------------------
        private /*unit*/ sealed class UnitTypes
        {
            private Elrevia.Vcl.TMessageEvent TMessageEvent;
            private Elrevia.Vcl.TWndProcHook TWndProcHook;
            private Elrevia.Vcl.TNetControlContainer TNetControlContainer;
        }
        // End of unit types originally declared in interface section --------------

        // End of types -------------------------------------------------------------
    }
  }
}
