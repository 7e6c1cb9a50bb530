/*
 * Connects the VCL designer's interfaces for roots, the design environment, component designers
 * and selections to the Studio interop interfaces. It also holds lookup helpers for top-level
 * design windows, plus the enums, delegates, small holder structs and interfaces shared by the
 * design units. Interop converts in both directions: each root gets a cached
 * TVCLDotNetRootDesigner wrapper, the environment is one shared DesignEnvironment, and designers
 * and selections are reached by querying holder interfaces. Its static constructor first forces
 * the class constructors of the units it depends on, then installs RegisterPropertyInCategory as
 * DesignIntf's category hook and schedules Finalization to remove it. TopLevels keeps a handler
 * list that its static constructor creates and that RegisterHandler and UnregisterHandler change.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.Units;

using Elrevia.Vcl.Design;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.ToolsAPI.Interop;
namespace Elrevia.Vcl.Design.Units {
  /// <summary>
  /// Every member is static; the class holds the conversion functions and the state shared across
  /// this unit.
  /// </summary>
  public sealed class Interop {

  /// <summary>
  /// Gets the interop side of the shared environment by unwrapping the DesignEnvironment field.
  /// Until ToDesignEnvironment has stored an environment, the field is null, the type test in
  /// ToInteropDesignEnvironment fails and this returns null, so ToDesignEnvironment must run first.
  /// </summary>
  static public IInteropDesignEnvironment InteropEnvironment()
  {
    IInteropDesignEnvironment result  = ToInteropDesignEnvironment(Interop.DesignEnvironment);
    return result;
  }

  #region resourcestrings
  /// <summary>
  /// Each constant holds a lookup key made of the unit path and, after the colon, the identifier,
  /// rather than display text; the attribute marks it as such a key.
  /// </summary>
  [TResourceKeyString]
  public const string SNoCaption = "Elrevia.Vcl.Design.Interop:SNoCaption";
  [TResourceKeyString]
  public const string sInvalidCategoryWildcard = "Elrevia.Vcl.Design.Interop:sInvalidCategoryWildcard";
  #endregion resourcestrings

  /// <summary>
  /// Public and static so every unit shares one palette manager; nothing in this class assigns it,
  /// so it reads null until some code sets it.
  /// </summary>
  public static TInteropComponentPaletteManager ComponentPaletteManager;

  /// <summary>
  /// CharSet.Auto lets the runtime choose the ANSI or wide export. The security attribute skips the
  /// runtime's unmanaged-code permission stack walk on each call.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SendMessage", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

  /// <summary>
  /// Binds explicitly to the wide-character export, so any string pointer passed through wParam or
  /// lParam must point to UTF-16 text whatever the platform default is.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SendMessageW", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static extern IntPtr SendMessageW(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

  /// <summary>
  /// No code in this class writes this flag, so it reads false until some code sets it.
  /// </summary>
  public static bool DesignerInitialized;

  /// <summary>
  /// Lazily wraps a designer root. The first call creates a TVCLDotNetRootDesigner and stores it on
  /// the root, so later calls return that same wrapper, and a null root gives null. The cast throws
  /// InvalidCastException if InteropRoot already holds an object that does not implement
  /// IInteropRoot.
  /// </summary>
  internal static IInteropRoot ToInteropRoot(IRoot root)
  {
    IInteropRoot result;
    if (root != null)
    {
      // Caching the wrapper on the root keeps one wrapper per root, so interop callers that
      // compare by reference see a stable identity across calls.
      if (root.InteropRoot == null)
        root.InteropRoot = new TVCLDotNetRootDesigner(root);
      result = (IInteropRoot)root.InteropRoot;
    }
    else
      result = null;
    return result;
  }

  /// <summary>
  /// Reverses ToInteropRoot. Only wrappers of type TVCLDotNetRootDesigner yield a root; any other
  /// IInteropRoot implementation, or null, fails the type test and gives null instead of an
  /// exception.
  /// </summary>
  internal static IRoot ToRoot(IInteropRoot root)
  {
    IRoot result;
    if ((object)root is TVCLDotNetRootDesigner)
      result = ((TVCLDotNetRootDesigner)(object)root).Root;
    else
      result = null;
    return result;
  }

  /// <summary>
  /// The one shared environment, created by ToDesignEnvironment and read back by
  /// InteropEnvironment.
  /// </summary>
  internal static IDesignEnvironment DesignEnvironment;
  /// <summary>
  /// Creates the shared DesignEnvironment on the first call from the given interop environment, and
  /// returns that same object on every later call without looking at the argument. For example,
  /// calling with environment A and then with environment B returns an object that wraps A both
  /// times.
  /// </summary>
  internal static IDesignEnvironment ToDesignEnvironment(IInteropDesignEnvironment environment)
  {
    IDesignEnvironment result;
    if (DesignEnvironment == null)
      DesignEnvironment = new Elrevia.Vcl.Design.DesignEnvironment(environment);
    result = DesignEnvironment;
    return result;
  }

  /// <summary>
  /// Unwraps only the concrete DesignEnvironment type; any other IDesignEnvironment implementation,
  /// or null, yields null rather than throwing.
  /// </summary>
  internal static IInteropDesignEnvironment ToInteropDesignEnvironment(IDesignEnvironment environment)
  {
    IInteropDesignEnvironment result;
    if ((object)environment is Elrevia.Vcl.Design.DesignEnvironment)
      result = ((Elrevia.Vcl.Design.DesignEnvironment)(object)environment).InteropEnvironment;
    else
      result = null;
    return result;
  }

  /// <summary>
  /// Reaches the interop designer by asking the designer for IInteropDesignerHolder through
  /// SysUtils.Supports. If the query fails, the result is null. If it succeeds, the holder's
  /// InteropDesigner is cast to IInteropComponentDesigner, and that cast throws if the object does
  /// not implement it.
  /// </summary>
  internal static IInteropComponentDesigner ToInteropComponentDesigner(IComponentDesigner designer)
  {
    IInteropComponentDesigner result;
    IInteropDesignerHolder holder;
    bool supported;
    object instance;
    supported = SysUtils.Supports(designer, typeof(IInteropDesignerHolder).TypeHandle, out instance);
    // The as-cast may leave holder null, but holder is only dereferenced on the branch where
    // Supports reported success.
    holder = instance as IInteropDesignerHolder;
    if (supported)
      result = (IInteropComponentDesigner)holder.InteropDesigner;
    else
      result = null;
    return result;
  }

  /// <summary>
  /// Uses the same query pattern as ToInteropComponentDesigner, in the other direction: if the
  /// interop selections object exposes IGetDesignerSelections, its DesignerSelections is returned,
  /// and otherwise the result is null.
  /// </summary>
  internal static IDesignerSelections ToDesignerSelections(IInteropDesignerSelections selections)
  {
    IDesignerSelections result;
    IGetDesignerSelections getter;
    bool supported;
    object instance;
    supported = SysUtils.Supports(selections, typeof(IGetDesignerSelections).TypeHandle, out instance);
    getter = instance as IGetDesignerSelections;
    if (supported)
      result = getter.DesignerSelections;
    else
      result = null;
    return result;
  }

  /// <summary>
  /// RegisterCategoryHandler installs this method as DesignIntf.RegisterPropertyInCategoryProc. It
  /// creates the registry on first use, looks up the category by name and adds a matcher built from
  /// the property name, component class and property type. If FindCategory returns null, the
  /// registration is dropped without an error.
  /// </summary>
  internal static void RegisterPropertyInCategory(string categoryName, ClassReference componentClass, Type propertyType, string propertyName)
  {
    if (PropertyCategoryRegistry == null)
      PropertyCategoryRegistry = new CategoryRegistry();
    PropertyNameFilter category = PropertyCategoryRegistry.FindCategory(categoryName);
    if (category != null)
      category.Add(new PropertyMatcher(propertyName, componentClass, propertyType));
  }

  /// <summary>
  /// Runs before the first use of any static member of Interop. It first forces the class
  /// constructors of the units this one relies on so their static state exists. Next it registers
  /// Finalization for shutdown, and only then installs the category hook.
  /// </summary>
  static Interop()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Designer).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignerTypes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComObj).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentReg).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.IStreams).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormContainer).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Masks).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Events).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Proxies).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.AppEvnts).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
    // Registering Finalization before installing the hook means every hook this constructor
    // installs also has a matching removal queued through AddFinalization.
    Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Elrevia.Vcl.Design.Units.Interop.Finalization));
    Elrevia.Vcl.Design.Units.Interop.RegisterCategoryHandler();
  }
      /// <summary>
      /// Null until the first RegisterPropertyInCategory call creates it; all later category
      /// lookups go through this one instance.
      /// </summary>
      internal static CategoryRegistry PropertyCategoryRegistry;
      /// <summary>
      /// Cache behind GetPropInspSettings; it stays null until that method is first called.
      /// </summary>
      internal static Elrevia.Studio.Interop.IInteropPropInspSettings propInspSettings;
      /// <summary>
      /// Fetches the property inspector settings from the host application's PropInspServices on
      /// the first call and caches them, so later calls return the cached object even if the host
      /// later exposes a different one. The cast to IInteropHostApplication throws if the host
      /// object does not implement that interface.
      /// </summary>
      internal static Elrevia.Studio.Interop.IInteropPropInspSettings GetPropInspSettings()
      {
        Elrevia.Studio.Interop.IInteropPropInspSettings result;
        if (propInspSettings == null)
          propInspSettings = ((Elrevia.Studio.Interop.IInteropHostApplication)Elrevia.Studio.Interop.InteropHostApplication.HostApplication).PropInspServices.PropertySettings;
        result = propInspSettings;
        return result;
      }
      /// <summary>
      /// Clears DesignIntf's category hook so that, after finalization, no registration call
      /// reaches RegisterPropertyInCategory.
      /// </summary>
      public static void Finalization()
      {
        DesignIntf.RegisterPropertyInCategoryProc = null;
      }
      /// <summary>
      /// Points DesignIntf's category hook at RegisterPropertyInCategory; calling it again only
      /// replaces the delegate with an equivalent one.
      /// </summary>
      public static void RegisterCategoryHandler()
      {
        DesignIntf.RegisterPropertyInCategoryProc = new TRegisterPropertyInCategoryProc(RegisterPropertyInCategory);
      }
    }
}
namespace Elrevia.Vcl.Design.Units {
  public sealed partial class TopLevels {
  /// <summary>
  /// Holds the registered ITopLevelsHandler instances. The static constructor creates the list
  /// through InitializeHandlers, so it exists before any other TopLevels member runs.
  /// </summary>
  internal static TInterfaceList topLevelHandlers;
  internal static System.ComponentModel.Component ComponentFromHandle(IntPtr handle)
  {
    System.ComponentModel.Component result;
    int i;
    int ix;
    result = null;
    // ix is the last valid index, so an empty list gives -1 and the ix >= i test skips the loop
    // entirely. Otherwise i runs from 0 through ix inclusive: three handlers give ix = 2, and the
    // loop runs for i = 0, 1 and 2.
    ix = TopLevels.topLevelHandlers.Count - 1;
    i = 0;
    if (ix >= i) {
    do
    {
      if (result != null)
        break;
      i++;
    } while (ix != i-1);
    }
    return result;
  }

  /// <summary>
  /// Widens the 32-bit window handle to IntPtr and delegates the lookup to ComponentFromHandle.
  /// </summary>
  public static System.ComponentModel.Component ComponentFromWindow(System.UInt32 Handle)
  {
    System.ComponentModel.Component result = ComponentFromHandle((IntPtr)Handle);
    return result;
  }

  /// <summary>
  /// Walks the top-level windows with EnumWindows, passing a Utility object that carries the
  /// component to ignore. The EnumTopLevelWindow callback receives that object and writes the found
  /// component to its Result field.
  /// </summary>
  public static System.ComponentModel.Component TopLevelComponent(System.ComponentModel.Component Ignoring = null)
  {
    System.ComponentModel.Component result;
    Utility t = new Utility();
    t.Ignore = Ignoring;
    t.Result = null;
    // A GCHandle turns the managed Utility object into an IntPtr that can travel through
    // EnumWindows' lParam, so the callback can recover the object from that value.
    GCHandle handle = GCHandle.Alloc(t);
    Elrevia.Vcl.Units.Windows.EnumWindows(new TFNWndEnumProc(EnumTopLevelWindow), GCHandle.ToIntPtr(handle));
    // EnumWindows returns only after its last callback, so the handle is freed after its final
    // use; freeing it before the call returns would leave the callback holding an invalid handle.
    handle.Free();
    // Reading Result after Free works because the local t still refers to the object; the handle
    // was only needed while enumeration ran.
    result = t.Result;
    t = null;
    return result;
  }

  public static System.ComponentModel.Component[] TopLevelComponents()
  {
    System.ComponentModel.Component[] result;
  result = default(System.ComponentModel.Component[]);
    return result;
  }

  public static void ActivateTopLevelComponent(System.ComponentModel.Component Component)
  {
    int i;
    int ix;
    ix = (TopLevels.topLevelHandlers.Count - 1);
    i = 0;
    if (ix >= i)
    {
do
    {
    i++;
    } while (ix != i-1);
    }
  }

  public static string CaptionFromComponent(System.ComponentModel.Component Component)
  {
    string result;
    int i;
    int ix;
    result = "";
    ix = TopLevels.topLevelHandlers.Count - 1;
    i = 0;
    if (ix >= i) {
    do
    {
      if (string.Compare(result, "") != 0)
        break;
      i++;
    } while (ix != i-1);
    }
    return result;
  }

  public static bool IsComponentDesigner(System.ComponentModel.Component Component)
  {
    bool result = true;
    int i;
    int ix;
    // With no registered handlers, ix is -1, the test fails and the result becomes false.
    ix = (TopLevels.topLevelHandlers.Count - 1);
    i = 0;
    if (ix >= i)
    {
    } else
      result = false;
    return result;
  }

  /// <summary>
  /// Adds the handler to the shared list that the static constructor created; UnregisterHandler
  /// removes it again by reference.
  /// </summary>
  public static void RegisterHandler(ITopLevelsHandler Handler)
  {
    TopLevels.topLevelHandlers.Add(Handler);
  }

  public static void UnregisterHandler(ITopLevelsHandler Handler)
  {
    TopLevels.topLevelHandlers.Remove((object)Handler);
  }
  /// <summary>
  /// Forces the System, Windows and Classes unit constructors before creating the handler list, so
  /// those units are initialized before TopLevels builds its state.
  /// </summary>
  static TopLevels()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TopLevels).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    Elrevia.Vcl.Design.Units.TopLevels.InitializeHandlers();
  }
      /// <summary>
      /// The static constructor calls this method. Calling it again replaces the list and discards
      /// every handler registered so far.
      /// </summary>
      public static void InitializeHandlers()
      {
        TopLevels.topLevelHandlers = new TInterfaceList();
      }
    }
}
namespace Elrevia.Vcl.Design.Units {
  public sealed class DesignWindows {
  /// <summary>
  /// Forces the class constructors of the dependent units in the listed order, then runs
  /// InitializeWindows.
  /// </summary>
  static DesignWindows()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignWindows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Clipbrd).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
    Elrevia.Vcl.Design.Units.DesignWindows.InitializeWindows();
  }
      public static void InitializeWindows()
      {
      }
    }
}
namespace Elrevia.Vcl.Design {
  /// <summary>
  /// Backed by a byte. The four sides are numbered 0 through 3 in left, top, right, bottom order,
  /// so a byte outside 0..3 names no side.
  /// </summary>
  public enum GuideAnchor: byte
  {
    gaLeft = 0,
    gaTop = 1,
    gaRight = 2,
    gaBottom = 3
  }

  /// <summary>
  /// Byte-backed window display state with three values: 0 for normal visible, 1 for minimized and
  /// 2 for maximized.
  /// </summary>
  public enum DesignWindowState: byte
  {
    dsVisible = 0,
    dsIconic = 1,
    dsZoomed = 2
  }

  #region forwarddefines
    /// <summary>
    /// The two delegates have identical signatures, but because they are distinct delegate types,
    /// an instance of one cannot be assigned to the other without wrapping it. Both hand back the
    /// host form and the component container through out parameters.
    /// </summary>
    public delegate void DesignFormCreator(TCustomModule CustomModule, IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer);
    public delegate void DesignFormFactory(TCustomModule CustomModule, IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer);
  #endregion forwarddefines

  
  /// <summary>
  /// LayoutKind.Auto lets the runtime reorder fields, so code must not depend on the field order of
  /// these holders or pass them to native code. As value types, copying a holder copies only the
  /// references it contains.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct AncestorHolder 
  {
    public IUpdateManager AAncestorManager;
  }

  
  /// <summary>
  /// Keeps a stream together with the reader, writer and parent pairing used on it, so all four
  /// move as one value.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct StreamPairingState 
  {
    public TStream Stream;
    public TReader Reader;
    public TWriter Writer;
    public ParentPairing Pairing;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct StreamHolder 
  {
    public TStream S;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ReadDataHolder 
  {
    public TStreamProc ReadData;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct FileNameHolder 
  {
    public string FileName;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ToDoListHolder 
  {
    public TList LToDo;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct NameHolder 
  {
    public string AName;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct DesignerHolder 
  {
    public IDesigner CurDesigner;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ComponentListHolder 
  {
    public TStrings ComponentList;
  }

  
  /// <summary>
  /// Pairs a root component with the list of component names reported against it, so both travel
  /// together.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct RootInvalidHolder 
  {
    public System.ComponentModel.Component Root;
    public TStrings InvalidComponents;
  }

  /// <summary>
  /// COM-visible with a fixed GUID, so COM clients can query for it by that identity.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(true)]
  [System.Runtime.InteropServices.GuidAttribute("D978119C-FE9A-4831-AC5F-70B2260693B6")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
  public interface IActivatable {

    void Activate();
  }

  /// <summary>
  /// Left, Top, Width and Height are read-write, while the client sizes are read-only.
  /// Browsable(false) hides every member from property grids.
  /// </summary>
  internal interface IControlLayout {

    [Browsable(false)]
    int Left { get; set; }
    [Browsable(false)]
    int Top { get; set; }
    [Browsable(false)]
    int Width { get; set; }
    [Browsable(false)]
    int Height { get; set; }
    [Browsable(false)]
    int ClientHeight { get; }
    [Browsable(false)]
    int ClientWidth { get; }
    /// <summary>
    /// The In attribute on the setter's value marks the rectangle for input-only marshaling.
    /// </summary>
    [Browsable(false)]
    TRect Bounds { get; [param: In] set; }
    /// <summary>
    /// Returns the same interface type, so layout code can walk up through parents one level at a
    /// time.
    /// </summary>
    [Browsable(false)]
    IControlLayout Parent { get; }
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct IterateFuncHolder 
  {
    public TIterateMethodsProc Func;
  }

  /// <summary>
  /// Every accessor takes an Index, and each count method gives the number of items for its
  /// getters. GetSubInfo returns another ICompInfo, so nested objects form a tree that callers can
  /// walk recursively.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("AF859551-7401-11D1-9FBC-0020AF3D82DA")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface ICompInfo {

    void ClearEvent(int Index);
    string GetClassName();
    int GetEventCount();
    IEventInfo GetEventInfo(int Index);
    string GetEventName(int Index);
    string GetEventValue(int Index);
    IDesignObject GetComponentHandle();
    string GetNamePath();
    int GetSubInfoCount();
    ICompInfo GetSubInfo(int Index);
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ReaderStreamHolder 
  {
    public TStream Stream;
    public TReader R;
  }

  /// <summary>
  /// Extends IDesignSurface with item lookup per instance, container ordering, option changes and
  /// notice of removed instances.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("7ED7BF33-E349-11D3-AB4A-00C04FB17A72")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface IComponentDesignSurface : IDesignSurface {

    IItem ItemFor(System.MarshalByRefObject APersistent);
    void MoveContainersFront();
    void ResyncContainers();
    void Update();
    void InstanceRemoved(System.MarshalByRefObject AInstance);
    TShiftState GetShiftState();
    void FlipContainers();
    void SetOptions([In] TDesignSurfaceOptions Value);
    void SetInitializing(bool Value);
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct DesignerFileHolder 
  {
    public IInternalComponentDesigner Designer;
    public string AFileSystem;
  }

  /// <summary>
  /// Offers three ways to get a root: CreateRoot builds one from a file and ancestor names,
  /// CreateFromStream reads one from a dated stream, and CreateNewRoot starts one from a creator
  /// object.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("7ED7BF25-E349-11D3-AB4A-00C04FB17A72")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface IComponentDesigner {

    void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies);
    IRoot CreateRoot([In] IDesignerModule AModule, [In] string AFileName, bool Existing, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem);
    IRoot CreateFromStream([In] IDesignerModule AModule, [In] string AFileName, [In] string AFileSystem, [In] IDatedStream Stream);
    IRoot CreateNewRoot([In] IDesignerModule AModule, [In] string AFileName, [In] object Creator);
    bool Active();
    void DesignerOptionsChanged();
    bool EditAction(TEditAction Action);
    IFile FindFile([In] string FileName);
    /// <summary>
    /// FindRoot is overloaded: it looks up a root either by a component the root contains or by the
    /// root's name.
    /// </summary>
    IRoot FindRoot(System.ComponentModel.Component Component);
    IRoot FindRoot([In] string RootName);
    IRoot GetActiveRoot();
    void GetClassUnits([In] string ClassName, TGetStrProc Proc);
    TEditState GetEditState();
    string GetFirstSelectionType();
    string GetFirstSelectionUnit();
    void GetRootNames(TGetStrProc Proc);
    void GetProperties(TGetPropProc Proc);
    void GetProperties([In] IDesignerSelections ASelections, [In] IDesigner ADesigner, TGetPropProc Proc);
    string GetSelectionName();
    string GetSelectionType();
    void HideWindows();
    void ShowWindows();
    void ModalEditDone([In] IActivatable ReturnWindow);
    IRoot OpenRootClass([In] string ClassName);
    void PasteSelectionFromStream(TMemoryStream S, System.ComponentModel.Component Parent, [In] TRect Rect);
    void GetSelection([In] IDesignerSelections ASelection);
    void SetSelection([In] IDesigner Designer, [In] IDesignWindow DesignWindow, [In] IDesignerSelections ASelection);
    void CancelModes();
    [Browsable(false)]
    bool ControlsLocked { get; set; }
    /// <summary>
    /// IndexerName exposes the indexer under the name Roots in languages that use named indexed
    /// properties; GetRootsCount gives its count.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Roots")]
    [Browsable(false)]
    IRoot this[int Index] { get; }
    int GetRootsCount();
    bool IsNestable([In] string ClassName);
    string GetExtension();
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct GetStrProcHolder 
  {
    public TGetStrProc Proc;
  }

  /// <summary>
  /// Tracks which registered designer is active, lists the file extensions registered for designers
  /// and can deactivate the active one.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("6442103E-4A8A-4276-9976-0BBABDD27CD7")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface IComponentDesigners {

    bool DesignerActive();
    IComponentDesigner GetActiveDesigner();
    string[] RegisteredExtensions();
    void DeactivateActiveDesigner();
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct AffectHolder 
  {
    public global::Elrevia.Studio.ToolsAPI.OTAAffect Affect;
  }

  /// <summary>
  /// Exposes a numbered list of verbs: GetVerbCount gives the count, and GetVerb, PrepareItem and
  /// ExecuteVerb each take an index.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("ECACBA34-DCDF-4BE2-A645-E4404BC06106")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
  public interface IComponentEditor {

    void Edit();
    void ExecuteVerb(int Index);
    string GetVerb(int Index);
    int GetVerbCount();
    void PrepareItem(int Index, [In] IMenuItem AItem);
    void Copy();
    bool IsInInlined();
    System.ComponentModel.Component GetComponent();
    IDesigner GetDesigner();
  }

  /// <summary>
  /// The indexer, named DesignerGuideTypes, and GetDesignerGuideOffset take the same index, so
  /// entry i has both a guide type and an offset, and Count gives the number of entries.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("237413D7-F6B8-4B8D-B581-3CDC320CE854")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
  public interface IComponentGuidelines {

    [Browsable(false)]
    int Count { get; }
    [System.Runtime.CompilerServices.IndexerName("DesignerGuideTypes")]
    [Browsable(false)]
    TDesignerGuideType this[int Index] { get; }
    int GetDesignerGuideOffset(int Index);
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct RootAncestorHolder 
  {
    public string ARootName;
    public string AAncestor;
  }

  /// <summary>
  /// ClassParent returns another IClass, so callers can walk up a class's ancestry and test each
  /// level with ClassNameIs.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("94CD802C-3E83-4C38-AB36-1CD9DB196519")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
  public interface IClass {

    bool ClassNameIs([In] string AClassName);
    [Browsable(false)]
    string ClassName { get; }
    [Browsable(false)]
    IClass ClassParent { get; }
  }

  /// <summary>
  /// Internal, with a GUID but no unit name attribute; it reports the control being dragged and
  /// takes the changes in dragging state.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("B6B737A1-B4C3-4B1F-8112-A91D702E3E2C")]
  internal interface IControlDragger {

    TControl GetControl();
    void SetDragging(bool Value);
    void DragCanceled();
  }

  /// <summary>
  /// Uses the same index-based verb pattern as IComponentEditor, and adds attributes, a hook called
  /// on saving and validation of single components.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("95DA4A2B-D800-4CBB-B0B8-85AB7D3CFADA")]
  [TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")]
  public interface ICustomModule {

    TCustomModuleAttributes GetAttributes();
    void ExecuteVerb(int Index);
    string GetVerb(int Index);
    int GetVerbCount();
    void PrepareItem(int Index, [In] IMenuItem AItem);
    void Saving();
    void ValidateComponent(System.ComponentModel.Component Component);
    bool Nestable();
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ValueHolder 
  {
    public string Value;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct MenuItemHolder 
  {
    public IMenuItem AItem;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct SelectedHolder 
  {
    public bool ASelected;
  }

  /// <summary>
  /// Keeps a registry-backed settings file together with the color dialog that reads from or writes
  /// to it.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct IniColorDialogHolder 
  {
    public TRegIniFile IniFile;
    public ColorDialogEx ColorDialog;
  }

  /// <summary>
  /// Carries an object, its ancestor and a comparison flag as one value.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ObjectCompareHolder 
  {
    public System.MarshalByRefObject AObject;
    public System.MarshalByRefObject AAncestor;
    public bool Compare;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct DotNetStreamHolder 
  {
    public System.IO.Stream Stream;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PropertyHolder 
  {
    public IProperty Prop;
  }

  /// <summary>
  /// DC is a native handle stored as IntPtr; the struct carries it together with its Anchor flag.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct DeviceContextHolder 
  {
    public bool Anchor;
    public global::System.IntPtr DC;
  }

  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PopupMenuHolder 
  {
    public TPopupMenu LMenus;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ListHolder 
  {
    public TList List;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct UpdatedListHolder 
  {
    public TList Updated;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct SenderHolder 
  {
    public TControl Sender;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct PropertyTypeHolder 
  {
    public string APropertyName;
    public Type APropertyType;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct AdjustmentHolder 
  {
    public TRect AdjustmentBounds;
    public TRect AdjustmentRect;
  }

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  internal struct ItemHolder 
  {
    public string Item;
  }
}
namespace Elrevia.Vcl.Design {
  /// <summary>
  /// Flags enum backed by a byte whose members are distinct bits, so kinds combine with bitwise OR:
  /// lmBase | lmComponent is 1 + 8 = 9, and a test like (value &amp; lmSelection) != 0 checks a
  /// single kind.
  /// </summary>
  [System.Serializable]
  [System.Flags]
  [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TLocalMenuType))]
  public enum LocalMenuKinds: byte
  {
    lmBase = 1,
    lmModule = 2,
    lmSelection = 4,
    lmComponent = 8
  }
}
