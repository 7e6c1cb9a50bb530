/*
 * Connects an IDE file module to a form designer. The constructor builds a CodeDomManager over the
 * file's code DOM and shares the project's type resolution service with the module. EnsureDesigner
 * or ReloadDesigner then creates a design surface from the shared DesignSurfaceManager. That
 * surface gets extra services, is loaded and subscribes to rename, module-modified,
 * assembly-unloaded and refactoring events. Designer edits mark the module modified under the
 * usDirtying flag, so the resulting Modified event does not trigger a reload. Outside edits mark
 * the source dirty and reload the designer. Dispose unhooks these events and removes the
 * registered services.
 */
namespace Elrevia.Studio.Interop
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.ComponentModel.Design.Serialization;
  using System.Diagnostics.CodeAnalysis;
  using System.CodeDom;
  using System.Reflection;
  using System.Reflection.Emit;
  using System.Resources;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using Elrevia.Globalization;
  using Elrevia.Studio.Host;
  using Microsoft.Build.Utilities;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Studio.Refactoring;

  using DEBUG = System.Diagnostics.Debug;

  public class InteropFile : IInteropFile, IDisposable
  {
    /// <summary>
    /// owningProject must be non-null. Its service container becomes the parent provider for the
    /// code DOM manager and for every design surface this file creates.
    /// </summary>
    public InteropFile(IOTACodeDomFile codeDomFile, IOTAProject owningProject, IOTAModule fileModule)
    {
      if (owningProject == null)
        throw new ArgumentNullException("owningProject");
      this.parentServiceProvider = owningProject.ServiceContainer;
      this.owningProject = owningProject;
      
      // When the project closes, ClearOwningProject drops the reference, so Flush and
      // GetFileTypeString then see no project.
      this.owningProject.Closed += this.OnProjectClosed;

      if (fileModule == null)
        throw new ArgumentNullException("fileModule");

      this.fileModule = fileModule;      
      // The .NET module service is dereferenced for its generator options on the next line, so a
      // module without it fails here.
      this.dotNetModule = (IOTADotNetModule) fileModule.GetService(typeof(IOTADotNetModule));
     
      this.codeDomManager = this.CreateCodeDomManager(this.parentServiceProvider, codeDomFile, this.dotNetModule.CodeGeneratorOptions);
      this.designSurfaceManager = parentServiceProvider.GetService(typeof(DesignSurfaceManager)) as DesignSurfaceManager;

      // Designer edits that change the code DOM's dirty state reach OnDesignerDirtyStateChange,
      // which may mark the module modified.
      this.codeDomManager.DirtyStateChange += new EventHandler(this.OnDesignerDirtyStateChange);

      ITypeResolutionService typeResService = (ITypeResolutionService) owningProject.GetService(typeof(ITypeResolutionService));

      if (typeResService == null)
        throw new ArgumentNullException("owningProject.TypeResolutionService");

      // When the same object also implements type discovery, it is registered under that type as
      // well. Dispose removes both entries from the module.
      fileModule.AddService(typeof(ITypeResolutionService), typeResService);

      if (typeResService is ITypeDiscoveryService)
        fileModule.AddService(typeof(ITypeDiscoveryService), typeResService);
    }

    /// <summary>
    /// Factory hook. The default CreateDesignerLoader reads the result through an as-cast to
    /// NewCodeDomManager.
    /// </summary>
    protected virtual CodeDomManager CreateCodeDomManager(IServiceProvider servicePrivider, IOTACodeDomFile codeDomFile, IOTACodeDomGeneratorOptions generatorOptions)
    {
      return new NewCodeDomManager(servicePrivider, codeDomFile, generatorOptions);
    }

    protected IOTAModule FileModule
    {
      get { return this.fileModule; }
    }

    protected IOTAProject ProjectOwner
    {
      get { return this.owningProject; }
    }

    /// <summary>
    /// A second call finds the field null and does nothing, so both the Closed event and Dispose
    /// can call it.
    /// </summary>
    private void ClearOwningProject()
    {
        if (this.owningProject != null)
        {
            this.owningProject.Closed -= this.OnProjectClosed;
            this.owningProject = null;
        }
    }

    private void OnProjectClosed(object o, EventArgs a)
    {
        this.ClearOwningProject();
    }

    protected CodeDomManager CodeDomManager
    {
      get { return this.codeDomManager; }
    }

      /// <summary>
      /// Returns false when there is no surface. Otherwise it returns true as soon as one
      /// component's runtime type is defined in the given assembly.
      /// </summary>
      private bool DesignerContainsComponentFrom(Assembly assembly)
      {
          if (this.DesignSurface == null)
              return false;

          foreach (IComponent component in this.DesignSurface.ComponentContainer.Components)
          {
              if (component.GetType().Assembly == assembly)
                  return true;
          }

          return false;
      }

      /// <summary>
      /// An unloaded assembly forces a reload only when the open designer holds a component whose
      /// type came from that assembly.
      /// </summary>
      private void OnAssemblyUnloaded(object s, AssemblyUnloadedEventArgs args)
      {
          if (this.DesignerContainsComponentFrom(args.Assembly))
              this.ReloadNeeded();
      }

    /// <summary>
    /// Runs after the surface is created and before its initial load, so the loader and designers
    /// can resolve these services. Project and module services are added only when the project has
    /// a .NET project service.
    /// </summary>
    protected virtual void AddAdditionalServices()
    {
      IOTADotNetProject dotNetProject = (IOTADotNetProject) this.owningProject.GetService(typeof(IOTADotNetProject));

      if (dotNetProject != null)
      {
        this.AddMustRemoveService(typeof(IOTADotNetProject), dotNetProject);
        this.AddMustRemoveService(typeof(IOTAProject), this.owningProject);
        this.AddMustRemoveService(typeof(IOTADotNetModule), this.dotNetModule);
        this.AddMustRemoveService(typeof(IOTAModule), this.fileModule);
        this.AddMustRemoveService(typeof(IOTACodeDomGeneratorOptions), this.dotNetModule.CodeGeneratorOptions);
      }

      // DesignerHost reads from the new surface, so this call depends on designSurface already
      // being assigned by CreateDesignSurface.
      Elrevia.Studio.Host.Services.ResourceService resourceService = new Elrevia.Studio.Host.Services.ResourceService(this.owningProject, this.DesignerHost, this.dotNetModule);

      this.AddDisposableService(typeof(IResourceService), resourceService);

      IElreviaPopupMenuService popupMenuService = new ElreviaPopupMenuService(this.designSurface);

      this.AddDisposableService(typeof(IElreviaPopupMenuService), popupMenuService);
      this.AddMustRemoveService(typeof(ICodeDomIdentifiers), this.codeDomManager);
      this.AddMustRemoveService(typeof(CodeDomManager), this.codeDomManager);

    }
    protected virtual DesignerLoader CreateDesignerLoader()
    {
      return new NewDesignerLoader(this.CodeDomManager as NewCodeDomManager);
    }

    /// <summary>
    /// Throws when the code DOM has no designable class; otherwise it creates a new surface on
    /// every call.
    /// </summary>
    void IInteropFile.EnsureDesigner()
    {
      if (!this.CodeDomManager.HasDesignableType())
        throw new InvalidOperationException("Class not designable");

      this.CreateDesignSurface();
    }

    /// <summary>
    /// Services are added before DoInitialLoad so the loader can find them. The root is selected
    /// only after loading has produced it. The subscriptions made here are the ones Dispose removes
    /// while the surface is still set.
    /// </summary>
    private void CreateDesignSurface()
    {
      designSurface = designSurfaceManager.CreateDesignSurface(this.parentServiceProvider);

      this.AddAdditionalServices();
      ((ElreviaDesignSurface) this.designSurface).DoInitialLoad(this.CreateDesignerLoader());

      IComponent root = this.DesignerHost.RootComponent;

      if (root != null)
      {
        ISelectionService selectionService = (ISelectionService) this.DesignSurface.GetService(typeof(ISelectionService));
        selectionService.SetSelectedComponents(new object[] { root });
      }

      IComponentChangeService changeService = (IComponentChangeService) this.DesignSurface.GetService(typeof(IComponentChangeService));

      changeService.ComponentRename += this.OnComponentRenamed;

      // From here on, edits to the module reach FileModified and may reload the designer.
      this.fileModule.Modified += this.OnFileModified;

      IOTAAssemblyUnloadedService unloadedService = (IOTAAssemblyUnloadedService) ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService));
      unloadedService.AssemblyUnloaded += this.OnAssemblyUnloaded;

      IRefactoringEngine engine = (IRefactoringEngine) ElreviaIDE.GetService(typeof(IRefactoringEngine));
      if (engine != null)
        engine.BeforeRefactoringSetup += OnBeforeRefactoringSetup;
    }

    /// <summary>
    /// Adds to the surface's service container and records the type, so Dispose removes it before
    /// disposing the surface.
    /// </summary>
    protected void AddMustRemoveService(Type type, object instance)
    {
      IServiceContainer serviceContainer = (IServiceContainer) designSurface.GetService(typeof(IServiceContainer));

      serviceContainer.AddService(type, instance);
      this.servicesToRemove.Add(type);
    }

    /// <summary>
    /// The type is not recorded, so Dispose's removal loop does not touch these entries.
    /// </summary>
    protected void AddDisposableService(Type type, object instance)
    {
      IServiceContainer serviceContainer = (IServiceContainer) designSurface.GetService(typeof(IServiceContainer));
      DEBUG.Assert(serviceContainer != null);
      serviceContainer.AddService(type, instance);
    }

    /// <summary>
    /// Throws once disposed. Returns null while no surface exists.
    /// </summary>
    protected IDesignerHost DesignerHost
    {
      get
      {
        if (this.disposed)
          throw new ObjectDisposedException(this.GetType().FullName);

        if (this.DesignSurface == null)
          return null;

        return (IDesignerHost) this.DesignSurface.GetService(typeof(IDesignerHost));
      }
    }

    protected DesignSurface DesignSurface
    {
      get { return this.designSurface; }
    }

    bool IInteropFile.IsDesignerCreated
    {
      get { return (this.designSurface != null); }
    }

    void IDisposable.Dispose()
    {
      this.Dispose();
    }

    /// <summary>
    /// True only during OnDesignerDirtyStateChange's MarkModified call. FileModified uses it to
    /// ignore the Modified event that the designer's own change raises.
    /// </summary>
    protected virtual bool IsDesignerModifying
    {
      get { return this.usDirtying; }
    }

    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Ported ECSharp2V1 code")]
    private void ReloadNeeded()
    {
      this.CodeDomManager.SetSourceCodeDomDirty();

      if (this.DesignSurface != null)
      {
        IDesignerLoaderService loaderService = (IDesignerLoaderService) this.DesignSurface.GetService(typeof(IDesignerLoaderService));

        loaderService.Reload();
      }
    }

    /// <summary>
    /// Skips the reload when the module change came from the designer itself.
    /// </summary>
    protected void FileModified()
    {
      if (CodeDomManager != null && !IsDesignerModifying)
        ReloadNeeded();
    }

    private void OnFileModified(object sender, EventArgs args)
    {
      FileModified();
    }

    /// <summary>
    /// Pending designer changes are flushed to source before refactoring is set up, but only when
    /// the code DOM reports the designer dirty.
    /// </summary>
    private void OnBeforeRefactoringSetup(object sender, RefactoringEventArgs args)
    {
      if (CodeDomManager != null && DesignSurface != null)
      {
        if (CodeDomManager.DesignerDirty)
          DesignSurface.Flush();
      }

    }

    /// <summary>
    /// Returns at once after the first call. Clearing the dirty flag first means
    /// OnDesignerDirtyStateChange, which acts only while dirty, marks nothing modified during
    /// teardown. Surface-level work runs only while a surface exists. The project, module and code
    /// DOM manager are released after that, and disposed is set last, after which DesignerHost
    /// throws.
    /// </summary>
    protected virtual void Dispose()
    {
      if (this.disposed)
        return;

      this.CodeDomManager.DesignerDirty = false;

      if (this.DesignSurface != null)
      {
        IComponentChangeService changeService = (IComponentChangeService) this.DesignSurface.GetService(typeof(IComponentChangeService));
        if (changeService != null)
          changeService.ComponentRename -= this.OnComponentRenamed;

        IOTAAssemblyUnloadedService unloadedService = (IOTAAssemblyUnloadedService) ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService));
        unloadedService.AssemblyUnloaded -= this.OnAssemblyUnloaded;

        // The container is fetched before the surface is disposed, because the recorded types are
        // removed from it just below.
        IServiceContainer serviceContainer = (IServiceContainer) this.DesignSurface.GetService(typeof(IServiceContainer));

        this.fileModule.Modified -= this.OnFileModified;

        IRefactoringEngine engine = (IRefactoringEngine) ElreviaIDE.GetService(typeof(IRefactoringEngine));
        if (engine != null)
          engine.BeforeRefactoringSetup -= OnBeforeRefactoringSetup;

        // Remove services from the design surface's container
        foreach (Type type in this.servicesToRemove)
          serviceContainer.RemoveService(type);

        this.DesignSurface.Dispose();
        // Nulling the field makes IsDesignerCreated false.
        this.designSurface = null;
      }

      this.ClearOwningProject();

      // Remove services from the file module's container
      this.fileModule.RemoveService(typeof(ITypeResolutionService));
      this.fileModule.RemoveService(typeof(ITypeDiscoveryService));

      this.fileModule = null;
      this.dotNetModule = null;
      this.menuService = null;
      this.designSurfaceManager = null;

      // The handler is detached before the manager is disposed, so no dirty-state event raised
      // during disposal reaches this object.
      this.codeDomManager.DirtyStateChange -= this.OnDesignerDirtyStateChange;
      this.codeDomManager.Dispose();
      this.codeDomManager = null;

      this.disposed = true;
    }

    /// <summary>
    /// Checks disposed itself, then runs the same teardown.
    /// </summary>
    void IInteropFile.Dispose()
    {
      if (this.disposed)
        return;

      this.Dispose();
    }

    /// <summary>
    /// Does nothing once the project has closed or while no surface exists. Otherwise it flushes
    /// the surface, which writes designer changes back through its loader.
    /// </summary>
    void IInteropFile.Flush()
    {
      if (this.owningProject == null)
        return;

      if (this.DesignSurface != null)
        this.DesignSurface.Flush();
    }

    protected virtual bool CanReloadDesigner
    {
      get { return true; }
    }

    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Ported ECSharp2V1 code")]
    protected virtual void ReloadDesigner(bool synchronous)
    {
      this.CodeDomManager.SetSourceCodeDomDirty();

      if (this.DesignSurface == null)
      {
        this.CreateDesignSurface();
      }
      else if (!this.DesignerHost.Loading)
      {
        IDesignerLoaderService loaderService = (IDesignerLoaderService) this.DesignSurface.GetService(typeof(IDesignerLoaderService));

        loaderService.Reload();

        if (synchronous)
        {
          DesignSurface activeDesignSurface = null;

          if (!this.IsActive)
          {
            activeDesignSurface = this.designSurfaceManager.ActiveDesignSurface;
            this.designSurfaceManager.ActiveDesignSurface = this.DesignSurface;
          }

          IOTAIdleNotifier idleNotifier = (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));

          idleNotifier.RaiseIdle();

          if (activeDesignSurface != null)
            this.designSurfaceManager.ActiveDesignSurface = activeDesignSurface;
        }
      }
    }

    void IInteropFile.ReloadDesigner(bool synchronous)
    {
      this.ReloadDesigner(synchronous);
    }

    bool IInteropFile.DesignerDirty
    {
      get { return this.CodeDomManager.DesignerDirty; }
      set { this.CodeDomManager.DesignerDirty = value; }
    }

    bool IInteropFile.HasDesignableType
    {
      get { return this.CodeDomManager.HasDesignableType(); }
    }

    /// <summary>
    /// Uses the live host's name only while the designer has unsaved changes. Otherwise, or when
    /// the host gives null, it reads the name from the code DOM if a designable type exists, and
    /// returns null failing both.
    /// </summary>
    string IInteropFile.GetRootComponentClassName()
    {
      string rootClassName = null;

      if (this.DesignSurface != null && this.CodeDomManager.DesignerDirty)
        rootClassName = this.DesignerHost.RootComponentClassName;

      if (rootClassName == null && this.CodeDomManager.HasDesignableType())
        rootClassName = this.CodeDomManager.GetRootComponentClassName();

      return rootClassName;
    }

    string IInteropFile.GetFileTypeString()
    {
      return GetFileTypeString();
    }

    /// <summary>
    /// UserControl is checked first, then Form, so any subclass of either maps to the framework
    /// base name. For example, a class deriving from Form yields System.Windows.Forms.Form, and
    /// other types give their full name.
    /// </summary>
    private String TypeToFileTypeString(Type t)
    {
      if (typeof(UserControl).IsAssignableFrom(t))
        return "System.Windows.Forms.UserControl";
      else
        if (typeof(Form).IsAssignableFrom(t))
          return "System.Windows.Forms.Form";
        else
          return t.FullName;

    }

    /// <summary>
    /// Uses the loaded root component's type when there is one. Otherwise it resolves the code DOM
    /// root class's first base type through the project's type resolution service.
    /// </summary>
    protected String GetFileTypeString()
    {
      if (this.DesignSurface != null && this.DesignerHost.RootComponent != null)
      {
        return TypeToFileTypeString(this.DesignerHost.RootComponent.GetType());
      }

      CodeNamespace unusedNamespace;
      CodeTypeDeclaration rootType;

      // Don't add any logic here!
      // The class as stored in codedom may not be
      // the same as in the IDE, because codedom
      // is autoupdated by just typing.
      // If we preload this class, we may be
      // referencing codedomtypes which don't exist
      // any more and which will make for
      // a compile error.

      ITypeResolutionService typeResService = (this.owningProject == null) ? null : (ITypeResolutionService) this.owningProject.GetService(typeof(ITypeResolutionService));

      if (this.CodeDomManager.GetRootInfo(out unusedNamespace, out rootType))
      {
        if (rootType.BaseTypes[0].BaseType != null && typeResService != null)
        {
          String className = rootType.BaseTypes[0].BaseType;
          Type t = typeResService.GetType(className, false);
          if (t != null)
            return TypeToFileTypeString(t);
          else
          {
            // When the base type can't be resolved, the suffix of the lowercased name decides. For
            // example, "MyApp.MainForm" becomes "myapp.mainform", which ends with "form" and
            // yields the Form name. Unmatched names are returned lowercased.
            className = className.ToLower();
            if (className.EndsWith("form"))
              return "System.Windows.Forms.Form";
            else
              if (className.EndsWith("usercontrol"))
                return "System.Windows.Forms.UserControl";
              else
                return className;
          }
        }
      }
      // Reached when the project is gone, no root type is found, or the base type name is null.
      return null;
    }

    bool IInteropFile.IsFlushingDesigner
    {
      get { return this.CodeDomManager.FlushingDesigner(); }
    }

    bool IInteropFile.LoadingDesigner()
    {
      return ( this.DesignSurface != null && this.DesignerHost.Loading);
    }

    /// <summary>
    /// Acts only when the code DOM is dirty and a surface exists and is not loading, so changes
    /// made by the loader itself do not mark the module modified. usDirtying is reset in finally,
    /// so it is cleared even if MarkModified throws.
    /// </summary>
    private void OnDesignerDirtyStateChange(object sender, EventArgs args)
    {
      if (this.CodeDomManager.DesignerDirty && !(this.DesignSurface == null || this.DesignerHost.Loading))
      {
        this.usDirtying = true;

        try
        {
          this.FileModule.MarkModified();
        }
        finally
        {
          this.usDirtying = false;
        }
      }
    }

    /// <summary>
    /// Keeps the module's root class name in step when the root component is renamed; renames of
    /// other components are ignored.
    /// </summary>
    private void OnComponentRenamed(object sender, ComponentRenameEventArgs args)
    {
      if (args.Component == this.DesignerHost.RootComponent)
        this.dotNetModule.RootComponentClassName = this.DesignerHost.RootComponentClassName;
    }

    IDesignerHost IInteropFile.DesignerHost
    {
      get { return this.DesignerHost; }
    }

    void IInteropFile.Activate()
    {
      this.designSurfaceManager.ActiveDesignSurface = this.designSurface;
    }

    /// <summary>
    /// False with no surface; otherwise true when the shared manager's active surface is this one.
    /// </summary>
    public bool IsActive
    {
      get { return (this.DesignSurface != null) && (this.designSurfaceManager.ActiveDesignSurface == this.designSurface); }
    }

    /// <summary>
    /// Wraps the view of the document window registered on the surface. Returns null when there is
    /// no surface, window or view.
    /// </summary>
    IInteropWindow IInteropFile.DesignerView
    {
      get
      {
        if (this.DesignSurface != null)
        {
          IElreviaDocumentWindow window = (IElreviaDocumentWindow) this.DesignSurface.GetService(typeof(IElreviaDocumentWindow));

          if (window != null && window.View != null)
            return new InteropWindow(window.View);
        }

        return null;
      }
    }

    /// <summary>
    /// The menu command service is looked up on first use and cached. The guid string must parse as
    /// a Guid or the constructor throws. Returns null when the service or the command is missing.
    /// </summary>
    IInteropMenuCommand IInteropFile.FindMenuCommand(string guid, int id)
    {
      if (this.menuService == null)
        this.menuService = (IMenuCommandService) this.DesignSurface.GetService(typeof(IMenuCommandService));

      if (this.menuService != null)
      {
        CommandID cmdid = new CommandID(new Guid(guid), id);
        MenuCommand cmd = this.menuService.FindCommand(cmdid);
        if (cmd != null)
          return new InteropMenuCommand((IDesignerHost) this.designSurface.GetService(typeof(IDesignerHost)), cmd, string.Empty);
      }

      return null;
    }

    private IServiceProvider parentServiceProvider;
    private CodeDomManager codeDomManager;
    private DesignSurface designSurface;
    /// <summary>
    /// Types registered through AddMustRemoveService, removed from the surface container in
    /// Dispose.
    /// </summary>
    private ArrayList servicesToRemove = new ArrayList();
    private bool disposed = false;
    private IOTAProject owningProject = null;
    private IOTAModule fileModule = null;
    private IOTADotNetModule dotNetModule = null;
    private DesignSurfaceManager designSurfaceManager = null;
    /// <summary>
    /// Set only while this object marks the module modified; read through IsDesignerModifying.
    /// </summary>
    private Boolean usDirtying = false;
    private IMenuCommandService menuService = null;

  }
}
