/*
 * Bridges the IDE's native component palette manager and .NET components by wrapping registered
 * components, frames and component templates as palette items. It forwards register and unregister
 * events to the manager passed to Initialize. Items are kept in a hashtable keyed by each
 * component's assembly-qualified name, plus a fixed key for the frames item, so FindPaletteItem
 * can return them by ID. The first instance created becomes the global palette manager that
 * TRegClass notifies.
 */
namespace Elrevia.Vcl.Design {
  using Elrevia.Delphi;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Vcl;
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;

  // Type
  [Guid("B64A67A5-6B04-44CB-8A8E-A574FEA4A54F")]
  [ProgId("Elrevia.Vcl.TInteropComponentPaletteManager")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [TUnitName("Elrevia.Vcl.Design.Interop")]
  public class TInteropComponentPaletteManager : IInteropDotNetComponentPaletteManager, IDisposable {
    
    /// <summary>
    /// Set by Initialize; the registration callbacks call it without a null check, so Initialize
    /// must run before any component is registered.
    /// </summary>
    internal IInteropComponentPaletteManager FComponentPaletteManager;
    
    internal Hashtable FRegisteredItems;
    
    protected internal bool Disposed_;
    
    protected internal void Initialize(IInteropComponentPaletteManager AComponentPaletteManager) {
      FComponentPaletteManager = AComponentPaletteManager;
    }
    
    void IInteropDotNetComponentPaletteManager.Initialize(IInteropComponentPaletteManager AComponentPaletteManager) {
      Initialize(AComponentPaletteManager);
    }
    
    /// <summary>
    /// The Hashtable indexer returns null for an unknown ID rather than throwing.
    /// </summary>
    protected internal IInteropComponentPaletteItem FindPaletteItem(string AIDString) {
      {
        return (((IInteropComponentPaletteItem)(FRegisteredItems[AIDString])));
      }
    }
    
    IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.FindPaletteItem(string AIDString) {
      return FindPaletteItem(AIDString);
    }
    
    protected internal IInteropComponentPaletteItem CreateFramePaletteItem(IInteropFramePaletteItem FramePaletteItem) {
      FramePaletteItemAdapter frame = new FramePaletteItemAdapter(FramePaletteItem);
      // Stored under a fixed ID, so a second frame item replaces the first.
      FRegisteredItems["DotNet.Frames"] = frame;
      return frame;
    }
    
    IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.CreateFramePaletteItem(IInteropFramePaletteItem FramePaletteItem) {
      return CreateFramePaletteItem(FramePaletteItem);
    }
    
    /// <summary>
    /// Template items are returned without being stored, so FindPaletteItem does not find them.
    /// </summary>
    protected internal IInteropComponentPaletteItem CreateComponentTemplateItem(IInteropComponentTemplateItem ACompTemplateItem) {
      IInteropComponentPaletteItem Result = new ComponentTemplatePaletteItem(ACompTemplateItem);
      return Result;
    }
    
    IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.CreateComponentTemplateItem(IInteropComponentTemplateItem ACompTemplateItem) {
      return CreateComponentTemplateItem(ACompTemplateItem);
    }
    
    /// <summary>
    /// Claims the global slot only when it is empty, so a later instance does not displace the
    /// first.
    /// </summary>
    public TInteropComponentPaletteManager() {
      if ((Units.Interop.ComponentPaletteManager == null)) {
        Units.Interop.ComponentPaletteManager = this;
      }
      FRegisteredItems = new Hashtable();
    }
    
    /// <summary>
    /// Gives up the global slot only if this instance holds it.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        FComponentPaletteManager = null;
        if ((Units.Interop.ComponentPaletteManager == this)) {
          Units.Interop.ComponentPaletteManager = null;
        }
        FRegisteredItems.Clear();
        Disposed_ = true;
      }
    }
    
    public object AddComponentTemplate([In] string APage, [In] string AName, [In] IStream AStream, IntPtr ABitmap, [In] params string[] AUnitDependencies) {
      return null;
    }
    
    /// <summary>
    /// A repeat registration under the same qualified name replaces the stored item before the
    /// native manager is told.
    /// </summary>
    public void ComponentRegistered(TRegClass ARegClass) {
      RegClassPaletteItem Item = new RegClassPaletteItem(ARegClass);
      FRegisteredItems[ARegClass.QualifiedName] = Item;
      FComponentPaletteManager.ComponentRegistered(ARegClass.Page, ARegClass.ClassName, ARegClass.QualifiedName, ARegClass.UnitName, ARegClass.PackageName);
    }
    
    /// <summary>
    /// Removing an unknown name leaves the table unchanged, and the native manager is still
    /// notified.
    /// </summary>
    public void ComponentUnregistered(TRegClass ARegClass) {
      FRegisteredItems.Remove(ARegClass.QualifiedName);
      FComponentPaletteManager.ComponentUnregistered(ARegClass.QualifiedName, ARegClass.UnitName, ARegClass.PackageName);
    }
  }
}
