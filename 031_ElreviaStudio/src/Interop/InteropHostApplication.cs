/*
 * Hosts the managed design-time side of the IDE and exposes it to COM, holding a static reference
 * to the one live instance. The native side first hands over its IDE services through
 * SetServiceImplementation, which builds the service container and the design surface manager. It
 * then calls SetApplicationSettingsFile, which adds persistence and component services and creates
 * the component tools that later palette and toolbox calls rely on. Once running, the host follows
 * the active designer's selection, component changes and transactions, and mirrors the selection
 * into the property inspector through a reused PropInspInterop. AppDomain resolve hooks send
 * assembly and type lookups first to the active designer's resolution service, then to the default
 * resolvers.
 */
using System;
using System.Runtime;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;
using Elrevia.Delphi;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
	/// object only through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("E7396CB8-0B9E-4919-B822-8B4A95C7E791")]
	[ComVisible(true)]
	public class InteropHostApplication : IInteropHostApplication, IInteropNotifier, IInteropSelectionNotifier, IOTADotNetObjectInspectorService, IDisposable, IOTAIdleNotifier, IOTAPackageRequires, IProjectFileCreator
	{
	    /// <summary>
	    /// These are the exception-mask field and the invalid-operation bit for _controlfp, used
	    /// once in the constructor.
	    /// </summary>
	    const int _MCW_EM = 0x0008001F;		//Floating point control word masks from float.h
        const int _EM_INVALID = 0x00000010; 

        /// <summary>
        /// _controlfp sets the bits selected by the mask (second argument) to the matching bits of
        /// the new value (first argument) and returns the resulting control word.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _controlfp(int IN_New, int IN_Mask);

        /// <summary>
        /// Created only in SetApplicationSettingsFile; PaletteServices and ToolboxService read it
        /// and need that call to have happened first.
        /// </summary>
        private ElreviaComponentTools componentTools;
		private IDesignerEventService designerEventService;
		private DesignSurfaceManager designSurfaceManager;
		private IInteropToolWindows toolWindows;
		private IInteropPropInspServices interopPropInspService;
		private IOTAPaletteServices otaPaletteService;
		private ILicenseService licenseServices;
		private IEnvOptionsService envOptionsService;
		/// <summary>
		/// The designer whose selection, component and transaction events are currently subscribed;
		/// set by BeginWatchingDesigner and cleared by EndWatchingDesigner.
		/// </summary>
		private IDesignerHost currentDesignerHost;
		/// <summary>
		/// Index returned by AddNotifier on the property inspector service; -1 means this object is
		/// not registered.
		/// </summary>
		private int notifierIndex = -1;
		private IServiceContainer serviceContainer;
		private IToolboxService toolboxService;
		private DesignerRefactoring designerRefactoring;
		/// <summary>
		/// Set by the constructor and cleared by Dispose, so HostApplication returns null after
		/// disposal.
		/// </summary>
		private static InteropHostApplication hostApplication;
		private string frameworkDir = null;
		private DesignerOptionsService designerOptions = null;
		/// <summary>
		/// True only while SelectObjects runs, so the selection and designer events it triggers do
		/// not overwrite the objects it just pushed to the inspector.
		/// </summary>
		private bool selectingObjects = false;
		/// <summary>
		/// True while the watched designer has an open transaction; selection and property
		/// refreshes are deferred until the last transaction closes.
		/// </summary>
		private bool inTransaction = false;
		private bool transactionSelectionChanged = false;
		private bool transactionSelectionModified = false;
		/// <summary>
		/// The single PropInspInterop that HandleSelectionChanged reuses by updating its host and
		/// objects; it is disposed when the selection empties or the designer goes away.
		/// </summary>
		private PropInspInterop lastInteropSelection = null;
		/// <summary>
		/// Reentrancy guard shared by both resolve handlers: lookups made while resolving can raise
		/// the resolve events again, and nested calls then return null at once.
		/// </summary>
		private bool internalResolve = false;
		private IGetMainFormHandle parentWindow = null;

		public event IsVCLControlHandler HandleIsVCLControl;
		public event EventHandler Idle;
		public event EventHandler EnvironmentOptionsChanged;

		public static InteropHostApplication HostApplication
		{
			get
			{
				return hostApplication;
			}
		}

		/// <summary>
		/// Public Constructor. Creates an instance of this class.
		/// </summary>
		public InteropHostApplication()
		{
			// Assigned before the guarded setup, so HostApplication refers to this instance even
			// when hooking the resolve events fails.
			hostApplication = this;
			try
			{
                // Besides masking invalid operations, this clears every other bit inside _MCW_EM,
                // leaving those floating point exceptions unmasked.
                _controlfp(_MCW_EM, _EM_INVALID); // Mask invalid operation floating point exceptions

				AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnResolveAssemblyName);
				AppDomain.CurrentDomain.TypeResolve += new ResolveEventHandler(OnResolveTypeName);
				AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoaded);
			}
			catch (Exception exc)
			{
				// Set only after the exception form has been shown; if building or showing it
				// throws, the plain message box is the fallback.
				bool exceptionFormError = false;
				try
				{
					string restartTxt = null;
					try
					{
						// A failed lookup leaves restartTxt null and the form is still shown.
						restartTxt = GlobalResources.GetString("strRestartIDE");
					}
					catch
					{
					}
					ExceptionForm eForm = new ExceptionForm(exc, restartTxt);
					eForm.ShowDialog();
					exceptionFormError = true;
				}
				catch
				{
				}
				if (!exceptionFormError)
					MessageBox.Show(exc.Message);
			}
		}

        private void OnAssemblyLoaded(object sender, AssemblyLoadEventArgs args)
        {
        }

        /// <summary>
        /// Searches for File under language folders inserted at each ancestor level of Directory,
        /// nearest level first and in the order of the comma-separated language list. For Directory
        /// C:\A\B, languages "de,fr" and File x.xsl, it tries de then fr under C:\A\B, then
        /// C:\A\de\B and C:\A\fr\B, and so on upward. If nothing exists, it returns Directory
        /// combined with File without checking that this file exists.
        /// </summary>
        private string GetLocalePath(string IDEPreferredUILanguages, string Directory, string File)
        {
            string[] LanguagePath = IDEPreferredUILanguages.Split(',');

            string CurrentDir = Directory;
            string FullFileName = "";
            string SubDir = "";
            string NextDir;

            while (CurrentDir != "")
            {
                // try language paths
                foreach (string LangDir in LanguagePath)
                {
                    FullFileName = CurrentDir + @"\" + LangDir + @"\" + SubDir + @"\" + File;
                    if (System.IO.File.Exists(FullFileName))
                        return FullFileName;
                }

                // SubDir collects the path segments already climbed out of, so the language folder
                // can sit above them.
                FullFileName = CurrentDir;

                NextDir = System.IO.Path.GetDirectoryName(FullFileName);
                // The climb stops once GetDirectoryName returns the value it was given.
                if (NextDir == FullFileName)
                    break;
                else
                    CurrentDir = NextDir;

                SubDir = System.IO.Path.GetFileName(FullFileName) + @"\" + SubDir;
            }

            return System.IO.Path.Combine(Directory, File);
        }

        #region IInteropHostApplication Members

		/// <summary>
		/// This method sets the implementation of ElreviaIDE service for the IDE
		/// </summary>
		void IInteropHostApplication.SetServiceImplementation(IElreviaIDEServices value)
		{
			// A non-null value builds the whole service set; null tears it down, but only if a
			// container exists, so a repeated null is a no-op.
			if (value != null)
			{
				serviceContainer = new IDEServiceContainer(value);
				// Published before the later ElreviaIDE.GetService call below, which then resolves
				// through this container.
				ElreviaIDE.Services = serviceContainer;
				designSurfaceManager = new ElreviaDesignSurfaceManager(serviceContainer);
				// The designer event service comes from the surface manager and is registered
				// again in the container so other consumers can find it there.
				designerEventService = (IDesignerEventService)designSurfaceManager.GetService(typeof(IDesignerEventService));
				designerEventService.ActiveDesignerChanged += new ActiveDesignerEventHandler(OnActiveDesignerChanged);
				designerEventService.DesignerDisposed += new DesignerEventHandler(OnDesignerDisposed);
				serviceContainer.AddService(typeof(IOTAVirtualFileService), new OTAVirtualFileService());
				serviceContainer.AddService(typeof(IDesignerEventService), designerEventService);
				serviceContainer.AddService(typeof(DesignSurfaceManager), designSurfaceManager);
				DocumentWindowFactoryContainer docFactory = new DocumentWindowFactoryContainer();
				serviceContainer.AddService(typeof(IDocumentWindowFactoryContainer), docFactory);
				// One factory object is registered under two service types, and the toolbox
				// service below under three.
				serviceContainer.AddService(typeof(IDocumentWindowFactory), docFactory);
				ElreviaToolboxService tbService = new ElreviaToolboxService();
				toolboxService = tbService;
				serviceContainer.AddService(typeof(IToolboxService), toolboxService);
				serviceContainer.AddService(typeof(IComponentDiscoveryService), toolboxService);
				serviceContainer.AddService(typeof(IOTAToolboxServiceEvents), tbService);
				serviceContainer.AddService(typeof(IUIService), new ElreviaUIService(this));
				serviceContainer.AddService(typeof(IOTAAddReferenceDialog), new AddReferenceDialog());
				serviceContainer.AddService(typeof(IInteropModuleService), new InteropModuleService());
				serviceContainer.AddService(typeof(IOTACultureInfo), new OtaCultureInfo());
				serviceContainer.AddService(typeof(IOTAMessageService), new OTAMessageService());
				serviceContainer.AddService(typeof(IInteropEventArgsCreator), new InteropEventArgsCreator());
				serviceContainer.AddService(typeof(IInteropGraphicsTranslator), new InteropGraphicsTranslator());
				serviceContainer.AddService(typeof(IOTAAssemblyUnloadedService), new CompileService());
				// This instance serves three service types itself: object inspector selection,
				// idle notification and package requires.
				serviceContainer.AddService(typeof(IOTADotNetObjectInspectorService), this);
				serviceContainer.AddService(typeof(IOTAIdleNotifier), this);
				serviceContainer.AddService(typeof(IOTAPackageRequires), this);
				IOTAService otaService = (IOTAService)value.GetService(typeof(IOTAService));
				serviceContainer.AddService(typeof(DocumentationManager)
    				, new DocumentationManager(GetLocalePath(otaService.IDEPreferredUILanguages, otaService.TemplateDirectory, @"HelpInsight.xsl")));
				IOTARegistrationService rs = new RegistrationService();
				serviceContainer.AddService(typeof(IOTARegistrationService), rs);
				IInternalHelpServices internalHelp = (IInternalHelpServices)ElreviaIDE.GetService(typeof(IOTAHelpServices));
				// Help traits are registered only when the help service implements
				// IInternalHelpServices.
				if (internalHelp != null)
				{
					internalHelp.RegisterPersonalityTrait(OTAIDEPersonalities.sDelphiDotNetPersonality, new PasDotNetHelpTrait());
					internalHelp.RegisterPersonalityTrait(OTAIDEPersonalities.sCSharpPersonality, new CsHelpTrait());
				}
				serviceContainer.AddService(typeof(IHelpService), new HelpService());
			}
			else if (serviceContainer != null)
			{
				// DocumentationManager is removed explicitly before the container itself is
				// disposed.
				serviceContainer.RemoveService(typeof(DocumentationManager));
				designerEventService.ActiveDesignerChanged -= new ActiveDesignerEventHandler(OnActiveDesignerChanged);
				designerEventService.DesignerDisposed -= new DesignerEventHandler(OnDesignerDisposed);
				designerEventService = null;
				((IDisposable)serviceContainer).Dispose();
				serviceContainer = null;
				ElreviaIDE.Services = null;
				if (designerRefactoring != null)
					designerRefactoring.Dispose();
			}
		}

		/// <summary>
		/// Needs serviceContainer from a prior non-null SetServiceImplementation and toolboxService
		/// from that call; otherwise the AddService calls dereference null.
		/// </summary>
		void IInteropHostApplication.SetApplicationSettingsFile(string originalFileName, string dataFileName)
		{
			// The type mapping file is looked for in the same directory as originalFileName.
			TypeResolver.DefaultResolver = new TypeResolver(Path.GetDirectoryName(originalFileName) + Path.DirectorySeparatorChar + "TypeMappings.xml");
			IOTAPersistenceManager pm = new PersistenceManager(originalFileName, dataFileName);
			serviceContainer.AddService(typeof(IOTAPersistenceManager), pm);
			serviceContainer.AddService(typeof(IOTAAssemblySearchPathService), new AssemblySearchPathService());
			IOTAComponentInstallService installService = new ComponentInstallService(toolboxService);
			serviceContainer.AddService(typeof(IOTAComponentInstallService), installService);
            // componentTools gets the same install service that is registered in the container.
            componentTools = new ElreviaComponentTools(serviceContainer, installService);
			TypeResolver.DefaultResolver.AddDynamicAssembly("Microsoft.VisualStudio");
		}

		void IInteropHostApplication.LoadIDEAddIns()
		{
			AddInManager addinManager = new AddInManager();
			ElreviaIDE.AddService(typeof(IOTAAddInService), addinManager);
			// The add-in service is registered before Load runs, so add-ins loaded here can
			// already look it up.
			addinManager.Load();
		}

		void IInteropHostApplication.CreateServices()
		{
			// DesignerRefactoring is created only after the IDE has been told its services exist.
			ElreviaIDE.OnServicesCreated();
			designerRefactoring = new DesignerRefactoring();
		}

		string IInteropHostApplication.GetFrameworkDirectory()
		{
			if (frameworkDir == null)
			{
				// The framework directory is the folder holding the assembly that defines
				// System.Object; EscapedCodeBase is a URI, so Uri.LocalPath turns it into a file
				// path. The result is cached after the first call.
				frameworkDir = new Uri(typeof(object).Assembly.EscapedCodeBase).LocalPath;
				frameworkDir = Path.GetDirectoryName(frameworkDir);
			}
			return frameworkDir;
		}

		public void RaiseIdle()
		{
			if (Idle != null)
				Idle(this, EventArgs.Empty);
			// Also raises Windows Forms Application.Idle, so handlers on either event run on each
			// IDE idle tick.
			Application.RaiseIdle(EventArgs.Empty);
		}

		void IInteropHostApplication.OnIdle()
		{
			RaiseIdle();
		}

		void IInteropHostApplication.ForceGarbageCollection()
		{
			GC.Collect();
		}

		void IInteropHostApplication.EnvironmentOptionsChanged()
		{
			if (EnvironmentOptionsChanged != null)
				EnvironmentOptionsChanged(this, EventArgs.Empty);
		}

		void IInteropHostApplication.SetDesignerOptionService(IInteropDesignerOptionService service)
		{
			designerOptions = new DesignerOptionsService(service);
			serviceContainer.AddService(typeof(DesignerOptionService), designerOptions);
		}
		#endregion // IInteropHostApplication Members


        #region IDisposable Members

		/// <summary>
		/// Clears the static instance and the designer options service but leaves the service
		/// container and designer subscriptions as they are.
		/// </summary>
		void IDisposable.Dispose()
		{
			hostApplication = null;
			if (designerOptions != null)
			{
				designerOptions.Dispose();
				designerOptions = null;
			}
			toolboxService = null;
		}

        #endregion // IDisposable Members


		private void OnTransactionOpened(object sender, EventArgs args)
		{
			// Only the outermost open resets the deferred-selection flag; nested opens keep what
			// earlier changes recorded.
			if (!inTransaction)
				transactionSelectionChanged = false;
			inTransaction = true;
		}

		private void OnTransactionClosed(object sender, DesignerTransactionCloseEventArgs args)
		{
			// Deferred work runs only when the last nested transaction closes.
			if (!args.LastTransaction)
				return;

			try
			{
				inTransaction = false;

				if (transactionSelectionChanged)
				{
					transactionSelectionChanged = false;
					// The flag is cleared before replaying so a change raised during
					// HandleSelectionChanged is not lost or replayed twice.
					HandleSelectionChanged();
				}

				if (transactionSelectionModified)
				{
					transactionSelectionModified = false;
					// Component changes made inside the transaction are applied here as one
					// property rebuild plus one Modified notification.
					if (interopPropInspService.Selection is PropInspInterop)
					{
						((PropInspInterop)interopPropInspService.Selection).RebuildProperties();
						interopPropInspService.Modified();
					}
				}
			}
			catch
			{
				// Don't take down the world.
			}
		}
		
		private void OnDesignerDisposed(object sender, DesignerEventArgs args)
		{
			// Only the designer currently watched matters; disposal of any other designer is
			// ignored.
			if (currentDesignerHost == args.Designer)
			{
				EndWatchingDesigner(currentDesignerHost);
				currentDesignerHost = null;
				if (lastInteropSelection != null)
				{
					interopPropInspService.Selection = null;
					DisposeLastInteropSelection();
				}
			}
		}

		/// <summary>
		/// This method reverses watching the events for a designer.
		/// </summary>
		private void EndWatchingDesigner(IDesignerHost designer)
		{
			// Clearing the current host here is what leaves HandleSelectionChanged on its
			// no-designer branch once a designer stops being watched.
			currentDesignerHost = null;
			ISelectionService selectionService = (ISelectionService)designer.GetService(typeof(ISelectionService));
			if (selectionService != null)
				selectionService.SelectionChanged -= new EventHandler(OnSelectionChanged);

			IComponentChangeService changeService = designer.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null)
			{
				changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
				changeService.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				changeService.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
			}
			designer.Activated -= new EventHandler(OnDesignerActivated);
			designer.TransactionOpened -= new EventHandler(OnTransactionOpened);
			designer.TransactionClosed -= new DesignerTransactionCloseEventHandler(OnTransactionClosed);
		}

		/// <summary>
		/// This method does all of the necessary event watching for a new designer.
		/// </summary>
		private void BeginWatchingDesigner(IDesignerHost designer)
		{
			// Repeat calls for the same designer do nothing, which keeps handlers from being
			// subscribed twice.
			if (currentDesignerHost != designer)
			{
				currentDesignerHost = designer;
				PropInspInterop oldSelection = (interopPropInspService.Selection as PropInspInterop);
				// True when the inspector shows a PropInspInterop that belongs to a different
				// host, so it must be refreshed for the new designer.
				bool hadPIHandlerSelection = (oldSelection != null) && (oldSelection.DesignerHost != currentDesignerHost);

				currentDesignerHost.Activated += new EventHandler(OnDesignerActivated);
				ISelectionService selectionService = (ISelectionService)currentDesignerHost.GetService(typeof(ISelectionService));
				if (selectionService != null)
				{
					selectionService.SelectionChanged += new EventHandler(OnSelectionChanged);
					// Within a transaction the selection is read later, when the transaction
					// closes.
					if (!designer.InTransaction)
					{
						HandleSelectionChanged();
					}
				}

				IComponentChangeService changeService = currentDesignerHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changeService != null)
				{
					changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
					changeService.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
					changeService.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
				}
				designer.TransactionOpened += new EventHandler(OnTransactionOpened);
				designer.TransactionClosed += new DesignerTransactionCloseEventHandler(OnTransactionClosed);

				// A designer that is already in a transaction never raises TransactionOpened for
				// it, so the opening is simulated here, and a stale inspector selection is marked
				// for refresh at close.
				if (designer.InTransaction)
				{
					OnTransactionOpened(this, EventArgs.Empty);
					transactionSelectionChanged = hadPIHandlerSelection;
				}
				else if (hadPIHandlerSelection)
				{
					HandleSelectionChanged();
				}
			}
		}

		private void OnActiveDesignerChanged(object sender, System.ComponentModel.Design.ActiveDesignerEventArgs e)
		{
			// Transaction state belongs to the previous designer, so it is reset before switching.
			inTransaction = false;

			if (e.OldDesigner != null)
				EndWatchingDesigner(e.OldDesigner);

			// With no new designer, HandleSelectionChanged sees a null host and disposes the last
			// selection, unless SelectObjects caused this change.
			if (e.NewDesigner != null)
				BeginWatchingDesigner(e.NewDesigner);
			else if (!selectingObjects)
				HandleSelectionChanged();

			// Clears any inspector selection left behind once no designer is watched, again except
			// during SelectObjects.
			if (!selectingObjects && (currentDesignerHost == null) && (interopPropInspService.Selection != null))
				interopPropInspService.Selection = null;
		}

		private void OnDesignerActivated(object sender, EventArgs args)
		{
			HandleSelectionChanged();
		}

		private void HandleSelectionChanged()
		{
			if (currentDesignerHost != null)
			{
				ISelectionService selectionService = (ISelectionService)currentDesignerHost.GetService(typeof(ISelectionService));
				if (selectionService != null)
				{
					ICollection selectionCol = selectionService.GetSelectedComponents();
					// An empty selection clears the inspector and disposes the reused selection
					// object.
					if (selectionCol.Count > 0)
					{
						object[] selections = new object[selectionCol.Count];
						selectionCol.CopyTo(selections, 0);

						// The existing selection object is retargeted in place; a new one is built
						// only when none exists, and the current inspector selection is handed to
						// its constructor.
						if (lastInteropSelection != null)
						{
							lastInteropSelection.DesignerHost = currentDesignerHost;
							lastInteropSelection.SelectedObjects = selections;
						}
						else
							lastInteropSelection = new PropInspInterop(interopPropInspService, selections, currentDesignerHost, interopPropInspService.Selection);

						// Reassigning only when different avoids resetting the inspector for a
						// selection object it already shows.
						if (interopPropInspService.Selection != lastInteropSelection)
							interopPropInspService.Selection = lastInteropSelection;
					}
					else // No components selected
					{
						interopPropInspService.Selection = null;
						DisposeLastInteropSelection();
					}
				}
				else // No selection service
				{
					interopPropInspService.Selection = null;
					DisposeLastInteropSelection();
				}
			}
			else // No designer
			{
				DisposeLastInteropSelection();
			}
		}

		private void DisposeLastInteropSelection()
		{
			if (lastInteropSelection != null)
			{
				lastInteropSelection.Dispose();
				lastInteropSelection = null;
			}
		}

		#region IOTADotNetObjectInspectorService Members

		object[] IOTADotNetObjectInspectorService.SelectedObjects
		{
			get
			{
				// Anything other than a PropInspInterop in the inspector, including null, yields
				// an empty array.
				if (interopPropInspService.Selection is PropInspInterop)
					return ((PropInspInterop)interopPropInspService.Selection).SelectedObjects;
				else
					return new object[] {};
			}
		}

		void IOTADotNetObjectInspectorService.SelectObjects(object[] objects)
		{
			// Holding this flag keeps OnSelectionChanged and OnActiveDesignerChanged from
			// replacing or disposing the objects set below.
			selectingObjects = true;
			try
			{
				IInteropPropInspSelection selection = interopPropInspService.Selection;
				if (selection is PropInspInterop)
				{
					// Prevent the old selection from sticking around.
					((PropInspInterop)selection).DesignerHost = null;
					((PropInspInterop)selection).SelectedObjects = objects;
				}
				else
					interopPropInspService.Selection = new PropInspInterop(interopPropInspService, objects, null, interopPropInspService.Selection);
				// Setting the active surface to null fires the active-designer change while the
				// flag is still set, so the designer stops being watched without undoing this
				// selection.
				if (currentDesignerHost != null)
					// This setting will cause all selection changed notifications to get sent
					designSurfaceManager.ActiveDesignSurface = null;
			}
			finally
			{
				selectingObjects = false;
			}
		}

		#endregion // IOTADotNetObjectInspectorService Members


		private void OnSelectionChanged(object sender, EventArgs e)
		{
			// Selection events are dropped during SelectObjects and recorded for replay inside a
			// transaction.
			if (!selectingObjects)
			{
				if (!inTransaction)
					HandleSelectionChanged();
				else
					transactionSelectionChanged = true;
			}
		}

		private void OnComponentAdded(object Sender, ComponentEventArgs Event)
		{
			// Added and removed components refresh the instance list only outside a transaction;
			// inside one, no flag is set for replay.
			if (!inTransaction && (interopPropInspService.Selection is PropInspInterop))
				((PropInspInterop)interopPropInspService.Selection).UpdateInstanceList();
		}

		private void OnComponentRemoved(object Sender, ComponentEventArgs Event)
		{
			if (!inTransaction && (interopPropInspService.Selection is PropInspInterop))
				((PropInspInterop)interopPropInspService.Selection).UpdateInstanceList();
		}

		private void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
		{
			// Outside a transaction the inspector is rebuilt at once; inside one the change is
			// recorded and applied when the last transaction closes.
			if (!inTransaction && (interopPropInspService.Selection is PropInspInterop)) 
			{
				((PropInspInterop)interopPropInspService.Selection).RebuildProperties();
				interopPropInspService.Modified();
			} 
			else if (inTransaction)
				transactionSelectionModified = true;
		}

		private Assembly OnResolveTypeName(object sender, ResolveEventArgs args)
		{
			if (internalResolve)
				return null;

			// Set before any lookup, so type or assembly loads triggered by the resolution
			// services do not reenter these handlers.
			internalResolve = true;
			try
			{
				// First, try the resolution service for the active designer
				TypeResolutionService trs = GetActiveResolutionService();
				if (trs != null)
				{
					// The active resolution service returns a type; its assembly is what the
					// TypeResolve event expects.
					Type t = trs.GetType(args.Name);
					if (t != null)
						return t.Assembly;
				}
				// If the designer did not resolve it, try the default
				if (TypeResolver.DefaultResolver != null)
					return TypeResolver.DefaultResolver.ResolveType(args.Name);

				return null;
			}
			finally
			{
				internalResolve = false;
			}
		}

		/// <summary>
		/// Picks a resolution service in this order: the active designer's, else the current
		/// module's own, else the one on the module's first owner, treated as its project. It
		/// returns null when no module service, module or owner exists.
		/// </summary>
		private Elrevia.Studio.Host.TypeResolutionService GetActiveResolutionService()
		{
			if (designerEventService.ActiveDesigner != null)
			{
				return (Elrevia.Studio.Host.TypeResolutionService)designerEventService.ActiveDesigner.
																	GetService(typeof(ITypeResolutionService));
			}
			else
			{
				IOTAModuleServices dnServiceDesigner = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
				if (dnServiceDesigner == null)
					return null;

				IOTAModule activeModule = dnServiceDesigner.CurrentModule;
				if (activeModule == null)
					return null;

				// Is the module a designer module?
				Elrevia.Studio.Host.TypeResolutionService trs =
							(Elrevia.Studio.Host.TypeResolutionService)((IOTAServiceProvider)activeModule).GetService(typeof(ITypeResolutionService));
				if (trs != null)
					return trs;

				// Try to get the resolution service from its project
				if (activeModule.OwnerModuleCount == 0)
					return null;

				// Only owner index 0 is consulted.
				IOTAProject project =(IOTAProject)activeModule.GetOwnerModule(0);
				if (project != null)
					trs = (Elrevia.Studio.Host.TypeResolutionService)((IOTAServiceProvider)project).GetService(typeof(ITypeResolutionService));

				return trs;
			}
		}

		/// <summary>
		/// This method is used to resolve assembly names when we are not actively designing.
		/// </summary>
		private Assembly OnResolveAssemblyName(object sender, ResolveEventArgs args)
		{
			if (internalResolve)
				return null;
			try
			{
				internalResolve = true;
				try
				{
					// First, try the resolution service for the active designer
					Elrevia.Studio.Host.TypeResolutionService trs = GetActiveResolutionService();

					if (trs != null)
					{
						Assembly resolvedAssembly = trs.ResolveAssembly(args.Name);
						if (resolvedAssembly != null)
							return resolvedAssembly;
						// Designer assemblies matched by IsVSDesignerAssembly stop here with null
						// when the designer's own service cannot resolve them, skipping both
						// default resolvers.
						if (Elrevia.Studio.Host.TypeResolutionServiceUtils.IsVSDesignerAssembly(args.Name))
							return null;
					}
					// If the designer did not resolve it, try the default
					if (TypeResolver.DefaultResolver != null)
					{
						Assembly resolvedAssembly = TypeResolver.DefaultResolver.ResolveAssembly(args.Name);
						if (resolvedAssembly != null)
							return resolvedAssembly;
					}
					// If it's not resolved by the designer or the default then fall back to the DefaultResolution service
					return Elrevia.Studio.Host.TypeResolutionService.DefaultResolution.ResolveAssembly(args.Name);
				}
				finally
				{
					internalResolve = false;
				}
			}
			catch
			{
			}
			return null;
		}

		IInteropNetProject IInteropHostApplication.CreateProject(IOTAProject project)
		{
			return new InteropProject(project);
		}

		void IInteropHostApplication.DesignerDeactivated()
		{
			designSurfaceManager.ActiveDesignSurface = null;
		}

		IGetMainFormHandle IInteropHostApplication.ParentWindow
		{
			set
			{
				this.parentWindow = value;
			}

			get
			{
				return this.parentWindow;
			}
		}

		IElreviaPaletteServices IInteropHostApplication.PaletteServices
		{
			set 
			{
				IElreviaPaletteServices paletteService = componentTools.PaletteServices;

				// Requires componentTools from SetApplicationSettingsFile. The container gets the
				// value only when both are non-null; setting null does not remove an earlier
				// registration.
				componentTools.PaletteServices = value;
				if ((serviceContainer != null) && (value != null))
					serviceContainer.AddService(typeof(IElreviaPaletteServices), value);
			}
			get
			{
				return componentTools.PaletteServices;
			}
		}
			
		IInteropToolWindows IInteropHostApplication.ToolWindows
		{
			set
			{
				toolWindows = value;
			}
			get
			{
				return toolWindows;
			}
		}

		IInteropPropInspServices IInteropHostApplication.PropInspServices
		{
			set
			{
				// Unregisters from the previous inspector service with the stored index before
				// switching, so only the current service holds this notifier.
				if (interopPropInspService != null)
				{
					interopPropInspService.RemoveNotifier(notifierIndex);
					notifierIndex = -1;
				}

				interopPropInspService = value;
				if (interopPropInspService != null)
					notifierIndex = interopPropInspService.AddNotifier(this);
			}
			get
			{
				return interopPropInspService;
			}
		}

		IOTAPaletteServices IInteropHostApplication.OTAPaletteServices
		{
			set
			{
				otaPaletteService = value;
				// Without a container the value is only stored; with one it is registered, or
				// removed when null.
				if (serviceContainer != null)
				{
					if (otaPaletteService != null)
						serviceContainer.AddService(typeof(IOTAPaletteServices), otaPaletteService);
					else
						serviceContainer.RemoveService(typeof(IOTAPaletteServices));
				}
			}
			get
			{
				return otaPaletteService;
			}
		}

		ILicenseService IInteropHostApplication.LicenseServices
		{
			set
			{
				licenseServices = value;
				if (serviceContainer != null)
				{
					if (licenseServices != null)
					{
						// A non-null license service also sets the static validation switch and
						// message in AssemblyValidateHelper from the CheckFeature result; null
						// clears them.
						serviceContainer.AddService(typeof(ILicenseService), new LicenseService(licenseServices));
						string errMsg = "";
						AssemblyValidateHelper.doValidate = licenseServices.CheckFeature("TurboExplorer", ref errMsg);
						AssemblyValidateHelper.validationErrorMessage = errMsg;
					}
					else
					{
						serviceContainer.RemoveService(typeof(ILicenseService));
						AssemblyValidateHelper.doValidate = false;
						AssemblyValidateHelper.validationErrorMessage = "";
					}
				}
			}
			get
			{
				return licenseServices;
			}
		}

		IEnvOptionsService IInteropHostApplication.EnvOptionsServices
		{
			set
			{
				envOptionsService = value;
				if (serviceContainer != null)
				{
					if (envOptionsService != null)
						serviceContainer.AddService(typeof(IEnvOptionsService), 
													new EnvOptionsService(envOptionsService));
					else
						serviceContainer.RemoveService(typeof(IEnvOptionsService));
				}
			}
			get
			{
				return envOptionsService;
			}
		}

		IToolboxServiceInterop IInteropHostApplication.ToolboxService
		{
			get
			{
				// The toolbox interop is the component tools object, so this is null until
				// SetApplicationSettingsFile has run.
				return componentTools;
			}
		}

		#region IInteropNotifier Members

		void IInteropNotifier.AfterSave()
		{
		}

		void IInteropNotifier.BeforeSave()
		{
		}

		/// <summary>
		/// Of the notifier callbacks, only Destroyed acts: it unregisters when an index is held and
		/// then drops the reference to the inspector service.
		/// </summary>
		void IInteropNotifier.Destroyed()
		{
			if (interopPropInspService != null && notifierIndex > -1)
			{
				interopPropInspService.RemoveNotifier(notifierIndex);
				notifierIndex = -1;
			}
			interopPropInspService = null;
		}

		void IInteropNotifier.Modified()
		{
		}

		#endregion // IInteropNotifier Members

		#region IInteropSelectionNotifier Members

		void IInteropSelectionNotifier.SelectionChanged(IInteropPropInspSelection newSelection)
		{
		}

		void IInteropSelectionNotifier.UpdateState()
		{
		}

		#endregion // IInteropSelectionNotifier

		#region IOTAPackageRequires Members

		void IOTAPackageRequires.UpdateRequires(IOTAProject Project, string Name)
		{
			// Name is an assembly file path; GetAssemblyName reads its identity from the file, and
			// the project's resolution service adds it as a reference.
			ITypeResolutionService trs = (ITypeResolutionService)((IOTAServiceProvider)Project).GetService(typeof(ITypeResolutionService));
			trs.ReferenceAssembly(System.Reflection.AssemblyName.GetAssemblyName(Name));
		}

		#endregion // IOTAPackageRequires Members

		bool IInteropHostApplication.IsVCLControl(int handle)
		{
			// Handlers report their answer through args; with no handler attached, the args'
			// initial value is returned.
			IsVCLControlEventArgs args = new IsVCLControlEventArgs(handle);
			if (HandleIsVCLControl != null)
				HandleIsVCLControl(this, args);
			return args.IsVCLControl;
		}

		#region IProjectFileCreator Members

		IProjectFileUtils IProjectFileCreator.OpenProject(string fileName)
		{
			return new ProjectFileUtilsInterop(fileName);
		}

		IProjectFileUtils IProjectFileCreator.CreateProject(string fileName, string personality,
			string projectType, string personalityVersion, out string node)
		{
			// A null project type is passed on as an empty string.
			if (projectType == null) projectType = "";
			return new ProjectFileUtilsInterop(fileName, personality, projectType, personalityVersion, out node);
		}

		IProjectFileUtils IProjectFileCreator.CreateProjectFromXml(string filename, string personality,
			string personalityVersion, string contents)
		{
			return new ProjectFileUtilsInterop(filename, personality, personalityVersion, contents);
		}

		#endregion
    }
}
