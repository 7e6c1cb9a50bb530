namespace Elrevia.Studio.Host
{
	using System;
	using Elrevia.ITE;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Collections;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Elrevia.Studio.Host.Serialization;
	using Elrevia.Studio.Host.Services;
	using Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// ElreviaDesignerHost.  This class comprises our designer host.  It's the focal
	/// point of the designer, controlling key services such as the component container,
	/// selection service, and others.  Client code can conceptually
	/// be broken down into two parts.  First, there is the code that needs to manage that
	/// actual design surface.  This includes adding components, manipulating them through
	/// selection service, reading and writing properties, and the like.  Second, there is
	/// code that is being designed.  That is code that uses the designer host, but isn't
	/// the design surface.  Components are a good example.  You should be very cautious
	/// about caching the designer host reference in a component.  In most cases, you can
	/// get by with a minimal set of services (like design event and component container)
	/// and the component should work fine.  The most important point of all is that
	/// while this designer host may contain services and may initiate behavior that
	/// will be reflected in the code stream, it does not provide the code stream itself.
	/// Code Streams are provided by our loader class.
	/// </summary>
	public class ElreviaDesignerHost : IDesignerLoaderHost, IDesignerHost, IServiceContainer, IExtenderProviderService, IElreviaTransactions, IExtenderListService, IServiceProvider, ITypeDescriptorFilterService, IContainer, IDisposable
	{
		public static IDesignerHost ActiveDesignerHost;
		private Hashtable _edType2type;				// Assemblies of the types used on this designer
		private ISelectionService _selectionService;	// Standard Windows.Form Selection service.	
		private IReferenceService _referenceService;	// Standard Windows Reference service.
		private IServiceContainer _sc;					// Service container for holding our services
		private IMenuEditorService _mes;                // Service container for holding our MenuEditorService
		private DesignerUndoRedoManager _undoMgr;       // Our Undo/Redo manager.
		private EventBindingService _ebSvc;
		private NameCreationService _nameSvc;
		private DesignerLoader _loader;				// Our designer loader object used for serialization.
		private System.Collections.ArrayList _extenderProviders = null; // Collection of IExtederProvider objects
		private IElreviaDocumentWindow _docWin;        //designer's host window , presently only used for IDE integration
		private DesigntimeLicenseContext _dlc;
		private SelectionSaver _selSave;
		private DynamicPropertiesService _dds;
		private int _transactionCount;
		private StringStack _transactionDescriptions;
		private ElreviaDesignerEventService _des;
		private DesignerContainer _dc;
		private CodeDomManager _cdm;
		private IComponentChangeService _changeService;
		private bool _listeningForAssemblies = false;
		private string _messageGroupTitle = null;
		private IOTAMessageService _messageSvc;
		private ITypeResolutionService _typeResSvc;

		private EventHandler DeactivatedHandlers;
		private EventHandler ActivatedHandlers;
		private EventHandler LoadCompleteHandlers;
		private DesignerTransactionCloseEventHandler TransactionClosedHandlers;
		private DesignerTransactionCloseEventHandler TransactionClosingHandlers;
		private EventHandler TransactionOpenedHandlers;
		private EventHandler TransactionOpeningHandlers;


		/// <summary>
		/// Creates a new instance of a ElreviaDesignerHost.
		/// </summary>
		public ElreviaDesignerHost(IServiceProvider parentProvider, CodeDomManager codeDomManager)
		{
			_cdm = codeDomManager;
			_sc = new ServiceContainer(parentProvider);
			_transactionCount = 0;
		}

		/// <summary>
		/// Adds global services that are either host specific, or
		/// are not provided by ServiceProvider.
		/// </summary>
		private void AddGlobalServices()
		{
			_edType2type = new Hashtable();
			// Both services come from the parent provider. _des must exist because
			// DoDesignerCreated is called at the end of this method.
			_des = (ElreviaDesignerEventService)_sc.GetService(typeof(ElreviaDesignerEventService));
			_dlc = (DesigntimeLicenseContext)_sc.GetService(typeof(DesigntimeLicenseContext));
			_sc.AddService(typeof(ICodeDomIdentifiers), _cdm);
			_sc.AddService(typeof(IExtenderProviderService), this);
			_sc.AddService(typeof(IContainer), this);
			_sc.AddService(typeof(ITypeDescriptorFilterService), this);
			_sc.AddService(typeof(IExtenderListService), this);

			// Note - Private services such as event service are added to
			// the collection only if needed.

			ServiceCreatorCallback cb = new ServiceCreatorCallback(CreateService);
			// Case sensitivity of component names follows the CodeDom manager's language.
			_dc = new DesignerContainer(this, _cdm.CaseSensative);
			_sc.AddService(typeof(DesignerContainer), _dc);

			_changeService = new ElreviaComponentChangeService(this);
			_sc.AddService(typeof(IComponentChangeService), _changeService);
			_sc.AddService(typeof(IElreviaComponentChangeService), (IElreviaComponentChangeService)_changeService);
			_selectionService = new ElreviaSelectionService(this);
			_sc.AddService(typeof(ISelectionService), _selectionService);
			// These services are created on first request by CreateService. The service container
			// then keeps the returned instance.
			_sc.AddService(typeof(IEventBindingService), cb);
			_sc.AddService(typeof(INameCreationService), cb);
			_sc.AddService(typeof(IMenuCommandService), new Elrevia.Studio.Host.Services.MenuCommandService(this));
			_sc.AddService(typeof(IMenuEditorService), cb);
			_sc.AddService(typeof(IReferenceService), cb);
			_sc.AddService(typeof(IPropertyValueUIService), cb);

			// Always add our extenders.
			//
			this.AddExtenderProvider(new NameExtenderProvider(this, _dc));
			this.AddExtenderProvider(new InheritedNameExtenderProvider(this, _dc));

			_undoMgr = new DesignerUndoRedoManager(this);
			_sc.AddService(typeof(DesignerUndoRedoManager), _undoMgr);

			// Listen for unloaded assemblies so the designer can be reloaded when
			// one of the assemblies it uses goes away.
			IOTAAssemblyUnloadedService assemblyUnloadedService = (IOTAAssemblyUnloadedService)ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService));
			// Without the unload service the host never reloads automatically, and Dispose skips
			// unsubscribing.
			if (assemblyUnloadedService != null)
			{
				assemblyUnloadedService.AssemblyUnloaded += new AssemblyUnloadedEventHandler(AssemblyUnloadServiceAssemblyUnloaded);
				_listeningForAssemblies = true;
			}

			_dds = new DynamicPropertiesService(this);
			_sc.AddService(typeof(DynamicPropertiesService), _dds);

			_des.DoDesignerCreated(this);
		}

		/// <summary>
		/// Called immediately after to the contstructor, this method is called to perform the
		/// initial load of the designer. This method is responsible for setting up services
		/// and for seeding the initial design surface.
		/// </summary>
		/// <param name="designerLoader"></param>
		/// <param name="resourceService"></param>
		public void PerformInitialLoad(DesignerLoader designerLoader,
			IResourceService resourceService)
		{
			// Services must be registered before LoadDocument, because the loader and the
			// components query them during the load.
			AddGlobalServices();
			AddService(typeof(IDesignerLoaderService), (IDesignerLoaderService) designerLoader);
			AddService(typeof(IResourceService), resourceService);
			LoadDocument(designerLoader);

			// And finally bang the component selection service.
			//
			_selectionService.SetSelectedComponents(new object[] { this.RootComponent });
		}

		/// <summary>
		/// IDE Integration. Returns the IElreviaDocument window that is associated with the designer host. Will be null w/o IDE integration
		/// </summary>
		public IElreviaDocumentWindow DocumentWindow
		{
			get { return _docWin; }
		}

		/// <summary>
		/// Called after the loader has flushed the design surface.
		/// </summary>
		/// <param name="errorCollection"></param>
		public void OnDesignerFlushed(ICollection errorCollection)
		{
			ShowDesignerErrors(errorCollection);

			IOTAProject projectForFile = (IOTAProject)GetService(typeof(IOTAProject));

			if (projectForFile != null)
			{
				DesignerLicenseManager dlm = (DesignerLicenseManager)projectForFile.GetService(typeof(DesignerLicenseManager));
				if (dlm != null)
				{
					dlm.Flush(this);
				}
			}

		}

		/// <summary>
		/// Disposes of this designer host and all resources hooked to it.  The host
		/// is essentially reset upon dispose - you can still use it, but you need
		/// to call PerformInitialLoad on it first.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (_loader != null)
			{
				try
				{
					_loader.Dispose();
				}
				catch (Exception)
				{
					// Failures while disposing the loader are ignored.
				}

				_loader = null;
			}

			// Teardown runs in one transaction, which is committed in the finally block even if
			// unloading throws.
			DesignerTransaction t = CreateTransaction();
			try
			{

				// Listeners are told the active designer is gone before its components are
				// removed.
				if (_des != null && _des.ActiveDesigner == this)
				{
					_des.DoDesignerActivated(null);
				}

				// First, unload, which will clear the designer container.
				//
				Unload();

				if ((ActiveDesignerHost == this))
				{
					ActiveDesignerHost = null;
				}

				if (_des != null)
				{
					_des.DoDesignerDisposed(this);
					_des = null;
				}
			}
			finally
			{
				t.Commit();
			}

			// Stop listening for unloads of our designer assemblies
			if (_listeningForAssemblies)
			{
				IOTAAssemblyUnloadedService assemblyUnloadedService = (IOTAAssemblyUnloadedService)ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService));
				if (assemblyUnloadedService != null)
				{
					assemblyUnloadedService.AssemblyUnloaded -= new AssemblyUnloadedEventHandler(AssemblyUnloadServiceAssemblyUnloaded);
				}
			}

			if (_undoMgr != null)
			{
				_undoMgr.Dispose();
				_undoMgr = null;
			}
			_sc.RemoveService(typeof(DesignerUndoRedoManager));

			// The global license context is cleared only when it is still this host's context, so
			// another host's context is left alone.
			if (LicenseManager.CurrentContext == _dlc)
			{
				LicenseManager.CurrentContext = null;
			}
			_dlc = null;
			_messageSvc = null;
			if (_edType2type != null)
			{
				_edType2type.Clear();
				_edType2type = null;
			}

			if (_cdm != null)
			{
				_cdm.Dispose();
				_cdm = null;
			}
			_sc.RemoveService(typeof(ICodeDomIdentifiers));

			_selSave = null;
			_transactionDescriptions = null;
			_typeResSvc = null;
			_sc.RemoveService(typeof(IExtenderProviderService));
			_sc.RemoveService(typeof(IContainer));
			_sc.RemoveService(typeof(ITypeDescriptorFilterService));
			_sc.RemoveService(typeof(IExtenderListService));

			if (_dds != null)
			{
				_dds.Dispose();
				_dds = null;
			}
			_sc.RemoveService(typeof(DynamicPropertiesService));
			if (_ebSvc != null)
			{
				_ebSvc.Dispose();
				_ebSvc = null;
			}
			_sc.RemoveService(typeof(IEventBindingService));
			if (_nameSvc != null)
			{
				_nameSvc.Dispose();
				_nameSvc = null;
			}
			_sc.RemoveService(typeof(INameCreationService));
			if (_dc != null)
			{
				_dc.Dispose();
				_dc = null;
			}
			_sc.RemoveService(typeof(DesignerContainer));
			if (_mes != null)
			{
				IDisposable mesService = _mes as IDisposable;
				if (mesService != null)
				{
					mesService.Dispose();
				}
				_mes = null;
			}

			if (_selectionService != null)
			{
				IDisposable selService = _selectionService as IDisposable;
				if (selService != null)
				{
					selService.Dispose();
				}
				_selectionService = null;
			}

			if (_referenceService != null)
			{
				IDisposable refService = _referenceService as IDisposable;
				if (refService != null)
				{
					refService.Dispose();
				}
				_referenceService = null;
			}

			if (_dds != null)
			{
				_dds.Dispose();
				_dds = null;
			}

			if (_docWin != null)
			{
				IDisposable docWin = _docWin as IDisposable;
				if (docWin != null)
				{
					docWin.Dispose();
				}
				_docWin = null;
			}

			if (_changeService != null)
			{
				((IDisposable)_changeService).Dispose();
				_changeService = null;
			}
			_sc.RemoveService(typeof(IEventBindingService));
			_sc.RemoveService(typeof(INameCreationService));
			_sc.RemoveService(typeof(IMenuCommandService));
			_sc.RemoveService(typeof(IMenuEditorService));
			_sc.RemoveService(typeof(IReferenceService));
			_sc.RemoveService(typeof(IPropertyValueUIService));
			_sc.RemoveService(typeof(DesignerContainer));
		}

		/// <summary>
		/// Host version of GetService.  The designer host presents itself as one big
		/// service provider, conveniently hooking together the services it provides
		/// along with the services provided by our parent.
		/// </summary>
		public object GetService(Type serviceType)
		{
			// These three service types are answered by the host itself without consulting the
			// container. Every other type goes to _sc and, through it, to the parent provider.
			if (serviceType == typeof(IServiceProvider) ||
				serviceType == typeof(IServiceContainer) ||
				serviceType == typeof(IDesignerHost))
			{
				return this;
			}

			object service = null;

			// Now look in our own service container.
			//
			if (_sc != null)
			{
				service = _sc.GetService(serviceType);
			}

			return service;
		}

		/// <summary>
		/// Host version of IServiceContainer's AddService.  We simply use the service
		/// container hosted in our class to do this work.
		/// </summary>
		public void AddService(Type serviceType, ServiceCreatorCallback callback)
		{
			if (_sc != null)
			{
				_sc.AddService(serviceType, callback);
			}
		}

		/// <summary>
		/// Host version of IServiceContainer's AddService.  We simply use the service
		/// container hosted in our class to do this work.
		/// </summary>
		public void AddService(Type serviceType, ServiceCreatorCallback callback,
			bool promote)
		{
			if (_sc != null)
			{
				_sc.AddService(serviceType, callback, promote);
			}
		}

		/// <summary>
		/// Host version of IServiceContainer's AddService.  We simply use the service
		/// container hosted in our class to do this work.
		/// </summary>
		public void AddService(Type serviceType, object serviceInstance)
		{
			if (_sc != null)
			{
				_sc.AddService(serviceType, serviceInstance);
			}
		}

		/// <summary>
		/// Host version of IServiceContainer's AddService.  We simply use the service
		/// container hosted in our class to do this work.
		/// </summary>
		public void AddService(Type serviceType, object serviceInstance,
			bool promote)
		{
			if (_sc != null)
			{
				_sc.AddService(serviceType, serviceInstance, promote);
			}
		}

		/// <summary>
		/// Host version of IServiceContainer's RemoveService.  We simply use the service
		/// container hosted in our class to do this work.
		/// </summary>
		public void RemoveService(Type serviceType)
		{
			if (_sc != null)
			{
				_sc.RemoveService(serviceType);
			}
		}

		/// <summary>
		/// Host version of IServiceContainer's RemoveService.  We simply use the service
		/// container hosted in our class to do this work.
		/// </summary>
		public void RemoveService(Type serviceType, bool promote)
		{
			if (_sc != null)
			{
				_sc.RemoveService(serviceType, promote);
			}
		}

		/// <summary>
		/// Called when the serialization manager is finished loading.
		/// </summary>
		/// <param name="baseClassName"></param>
		/// <param name="successful"></param>
		/// <param name="errorCollection"></param>
		void IDesignerLoaderHost.EndLoad(string baseClassName, bool successful, ICollection errorCollection)
		{
			// This is captured before LoadingDesigner is cleared below. LoadComplete fires only
			// when this call actually ended a load that PerformLoad started.
			bool wasLoading = _dc.LoadingDesigner;

			if (baseClassName != null)
			{
				_dc.RootComponentClassName = baseClassName;
			}

			// A load that reports success but produced no root component is treated as a failure.
			successful = successful && (RootComponent != null);

			if (!successful)
			{
				try
				{
					Unload();
				}
				catch (Exception)
				{
				}

				// When no text came in, a generic unknown-load-error string is shown in its place.
				if (baseClassName == null)
				{
					baseClassName = GlobalResources.GetString("strUnknownLoadError");
				}

				if (_docWin != null)
				{
					_docWin.SetDesigner(null);
					_docWin.ShowDesignerError(baseClassName);
				}
			}
			else
			{

				if (wasLoading)
				{
					OnLoadComplete();
				}

				if (_docWin != null)
				{
					_docWin.ShowDesignerError(null);
				}

			}

			_dc.LoadingDesigner = false;
			_dc.ReloadingDesigner = false;

			// Make sure the document window is visible
			if (_docWin != null)
			{
				_docWin.DocumentVisible = true;

				if (_docWin.View != null)
				{
					_docWin.View.Focus();
				}
			}

			ShowDesignerErrors(errorCollection);
			// The selection saved by Reload is restored only after a successful load. Reload sets
			// _selSave to null when it fails.
			if (successful && _selSave != null)
				_selSave.RestoreSelection(this);
		}

		private string GetMessageGroupTitle()
		{
			if (_messageGroupTitle == null)
			{
				// The resource lookup happens once; later calls reuse the cached title.
				_messageGroupTitle = GlobalResources.GetString("strLoadErrors");
			}
			return _messageGroupTitle;
		}

		private class DesignerErrorMessage : IOTACustomMessage
		{
			private string _fileName;
			private string _lineText;
			private int _lineNumber;

			public DesignerErrorMessage(object error)
			{
				if (error is CodeDomSerializerException)
				{
					CodeDomSerializerException cdse = (CodeDomSerializerException)error;
					_lineText = cdse.Message;
					if (cdse.LinePragma != null)
					{
						_lineNumber = cdse.LinePragma.LineNumber;
						_fileName = cdse.LinePragma.FileName;
					}
					return;
				}

				if (error is Exception)
				{
					_lineText = ((Exception)error).Message;
					return;
				}

				if (error != null)
				{
					_lineText = error.ToString();
					return;
				}

				_lineText = GlobalResources.GetString("strUnknownError");
			}

			void IOTACustomMessage.ShowHelp() { }

			string IOTACustomMessage.FileName { get { return _fileName; } }

			int IOTACustomMessage.LineNumber { get { return _lineNumber; } }

			/// <summary>
			/// Column information is not available, so 1 is always reported.
			/// </summary>
			int IOTACustomMessage.ColumnNumber { get { return 1; } }

			string IOTACustomMessage.LineText { get { return _lineText; } }

			int IOTACustomMessage.ChildCount { get { return 0; } }

			IOTACustomMessage IOTACustomMessage.GetChild(int index) { return null; }
		}

		/// <summary>
		/// Shows the given errors in the IDE's message view.
		/// </summary>
		public void ShowDesignerErrors(ICollection errorCollection)
		{
			// The message service is looked up once and cached. If the IDE provides none, errors
			// are silently not shown.
			if (_messageSvc == null)
			{
				// Query the service for this
				_messageSvc = (IOTAMessageService)ElreviaIDE.GetService(typeof(IOTAMessageService));
				if (_messageSvc == null)
					return;
			}

			IOTAMessageGroup messages = _messageSvc.GetGroup(GetMessageGroupTitle());

			// A null or empty collection only clears previous load errors. A non-empty one
			// replaces them and opens the message view.
			if ((errorCollection != null) && (errorCollection.Count > 0))
			{
				if (messages != null)
				{
					_messageSvc.ClearMessageGroup(messages);
				}
				else
				{
					messages = _messageSvc.AddMessageGroup(GetMessageGroupTitle());
				}

				foreach (object o in errorCollection)
				{
					IOTACustomMessage message = new DesignerErrorMessage(o);
					_messageSvc.AddCustomMessage(message, messages);
				}

				_messageSvc.ShowMessageView(messages);
			}
			else
			{
				if (messages != null)
				{
					_messageSvc.ClearMessageGroup(messages);
				}
			}
		}

		/// <summary>
		/// Fire the LoadComplete event
		/// </summary>
		private void OnLoadComplete()
		{
			if (LoadCompleteHandlers != null)
			{
				// An exception from a LoadComplete handler is shown through IUIService rather than
				// propagated. Without that service it is dropped.
				try
				{
					LoadCompleteHandlers(this, EventArgs.Empty);
				}
				catch (Exception e)
				{
					IUIService uiService = (IUIService)_sc.GetService(typeof(IUIService));
					if (uiService != null)
					{
						uiService.ShowError(e);
					}
				}
			}
		}

		/// <summary>
		/// Reloads the document frrom disk.
		/// </summary>
		void IDesignerLoaderHost.Reload()
		{
			Reload();
		}

		/// <summary>
		/// Reloads the document from disk.
		/// </summary>
		private void Reload()
		{
			// Nothing is reloaded before a loader has been set by LoadDocument.
			if (_loader == null)
			{
				return;
			}

			// The assembly table is emptied before reloading. The load that follows fills it again
			// through GetType and IContainer.Add, so only assemblies still in use stay listed.
			_edType2type.Clear();

			ElreviaToolboxService tbx = (ElreviaToolboxService)GetService(typeof(IToolboxService));
			tbx.AssociateDesignerHost(this);

			// Pending designer edits are written out through the loader before the components are
			// torn down, so they are not lost by the reload.
			if (_cdm.DesignerDirty)
			{
				_loader.Flush();
			}

			Cursor oldCursor = Cursor.Current;
			// The whole reload runs in one transaction. The cursor and the transaction are
			// restored and committed in the outer finally, whatever happens inside.
			DesignerTransaction t = CreateTransaction();
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// first, save the selection state.
				//
				_selSave = new SelectionSaver(this);

				try
				{
					// Then, remove components.
					//
					bool designerActive = (ActiveDesignerHost == this);

					// If the loader supports the IDesignerUnloader interface, then
					// call it's BeginUnload() method to let it know that we are going
					// to do a little unloading.
					IDesignerUnloader unloader = _loader as IDesignerUnloader;
					if (unloader != null)
					{
						// Loaders that implement IDesignerUnloader are told before components are
						// removed.
						unloader.BeginUnload();
					}

					SuspendLayoutChanges();
					try
					{
						Unload();

						// Now, block reloading from our loader.
						//
						try
						{
							PerformLoad(true);
						}
						finally
						{
							// Load may change the active designer host, so
							// we save off, prior to load, whether or not we were the
							// active host, and then restore focus to ourselves later.
							if (designerActive)
							{
								Activate();
							}
						}
					}
					finally
					{
						ResumeLayoutChanges();
					}
				}
				catch (Exception ex)
				{
					_selSave = null;

					IUIService uS = (IUIService)_sc.GetService(typeof(IUIService));

					uS.ShowError(ex, GlobalResources.GetString("strReloadingError"));
				}
			}
			finally
			{
				Cursor.Current = oldCursor;
				t.Commit();
			}
		}

		/// <summary>
		/// Returns the container of this designer host, which is the host itself.
		/// </summary>
		public IContainer Container
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// True if in a transaction
		/// </summary>
		bool IDesignerHost.InTransaction
		{
			get
			{
				// _transactionCount is maintained through IElreviaTransactions.TransactionCount,
				// not inside this class.
				return (_transactionCount > 0);
			}
		}

		/// <summary>
		/// Helper function to determine if this host is currently loading
		/// </summary>
		bool IDesignerHost.Loading
		{
			get
			{
				// Loading is true while the container flag is set or while the loader itself
				// reports loading.
				return ((_dc != null) && (_dc.LoadingDesigner || (_loader != null) && _loader.Loading));
			}
		}

		/// <summary>
		/// Retrieves the Root Component
		/// </summary>
		public IComponent RootComponent
		{
			get
			{
				if (_dc != null)
				{
					return _dc.RootComponent;
				}
				return null;
			}
		}

		/// <summary>
		/// Retrieves the Root Component's classname
		/// </summary>
		public string RootComponentClassName
		{
			get
			{
				if (_dc != null)
				{
					return _dc.RootComponentClassName;
				}
				return null;
			}
		}

		/// <summary>
		/// Property that returns the string version the first item on the transaction stack.
		/// </summary>
		string IDesignerHost.TransactionDescription
		{
			get
			{
				// Returns the innermost open transaction's description, or an empty string if no
				// transaction has been opened.
				if (_transactionDescriptions != null)
					return _transactionDescriptions.Peek();
				return "";
			}
		}

		/// <summary>
		/// Called when the designer window is activated.
		/// </summary>
		public event EventHandler Activated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.ActivatedHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.ActivatedHandlers -= value;
			}
		}

		/// <summary>
		/// Called when the designer window is deactivated.
		/// </summary>
		public event EventHandler Deactivated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.DeactivatedHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.DeactivatedHandlers -= value;
			}
		}


		/// <summary>
		/// Implements IDesignerHost's LoadComplete event.
		/// </summary>
		event EventHandler IDesignerHost.LoadComplete
		{
			add
			{
				this.LoadCompleteHandlers += value;
			}
			remove
			{
				this.LoadCompleteHandlers -= value;
			}
		}

		/// <summary>
		/// Implements IDesignerHost's TransactionClosed event.
		/// </summary>
		event DesignerTransactionCloseEventHandler IDesignerHost.TransactionClosed
		{
			add
			{
				this.TransactionClosedHandlers += value;
			}
			remove
			{
				this.TransactionClosedHandlers -= value;
			}
		}


		/// <summary>
		/// This event is fired before a transaction is closing. At this point, it is still valid
		/// to close the transaction as aborted.
		/// </summary>
		public event DesignerTransactionCloseEventHandler TransactionClosing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				TransactionClosingHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				TransactionClosingHandlers -= value;
			}
		}

		/// <summary>
		/// This event is fired after a transaction has been opened.
		/// </summary>
		public event EventHandler TransactionOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				TransactionOpenedHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				TransactionOpenedHandlers -= value;
			}
		}

		/// <summary>
		/// This event is fired before a transaction is opened.
		/// </summary>
		public event EventHandler TransactionOpening
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				TransactionOpeningHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				TransactionOpeningHandlers -= value;
			}
		}

		/// <summary>
		/// Host deactivate notification.
		/// </summary>
		public void OnDeactivated()
		{
			// Cleared only if this host's context is still current; the same applies to
			// ActiveDesignerHost below.
			if (LicenseManager.CurrentContext == _dlc)
			{
				LicenseManager.CurrentContext = null;
			}

			if (ActiveDesignerHost == this)
			{
				ActiveDesignerHost = null;
			}

			if (DeactivatedHandlers != null)
			{
				DeactivatedHandlers(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Causes this designer to become the active designer, for menu merging purposes.
		/// </summary>
		public void Activate()
		{
			OnActivated();
		}

		/// <summary>
		/// Host activate notification.
		/// </summary>
		private void OnActivated()
		{
			// Components created while this host is active use its design-time license context.
			LicenseManager.CurrentContext = _dlc;
			ActiveDesignerHost = this;

			if (ActivatedHandlers != null)
			{
				ActivatedHandlers(this, EventArgs.Empty);
			}

			if (_docWin != null)
			{
				_docWin.Activate();
			}
			// _des must be set, which AddGlobalServices guarantees, before Activate is called.
			_des.DoDesignerActivated(this);
		}

		/// <summary>
		/// Host version of CreateComponent that generates a new name for the component.
		/// </summary>
		IComponent IDesignerHost.CreateComponent(Type componentClass)
		{
			string name = GetNewComponentName(componentClass);
			// The name comes from INameCreationService. This throws if that service is
			// unavailable.
			return ((IDesignerHost)this).CreateComponent(componentClass, name);
		}

		/// <summary>
		/// Host version of DoCreateComponent.
		/// </summary>
		IComponent IDesignerHost.CreateComponent(Type componentClass, string name)
		{
			object result;
			IComponent comp = null;

			try
			{
				// First, try it with the container.
				//
				try
				{
					// The new site name is only in effect around each constructor attempt. It is
					// always released in the finally block, so a failed attempt does not leave it
					// set.
					_dc.PrepareNewComponentSite(name);
					try
					{
						result = CreationManager.CreateInstanceSafe(
							componentClass,
							new object[] { Container },
							new Type[] { typeof(IContainer) },
							false);
					}
					finally
					{
						_dc.ReleaseNewComponentSite();
					}
				}
				catch (Exception)
				{
					// Okay, we couldn't create a component with the container ctor
					// or we bubbled out an error.  This is often because the error
					// is really a child of ours, so check to see if this is the
					// case.  We may also want to check to see if we bubble out a
					// TargetInvocationException, as this means that whatever we
					// tried to invoke threw an exception.  There is a possiblity
					// that this is a valid component error, so we may want to
					// look into another algorithm that determines if we should
					// re-try component creation without the container.
					result = null;
				}

				// If we got no result, try the default ctor.
				//
				if (result == null)
				{
					_dc.PrepareNewComponentSite(name);

					try
					{
						result = CreationManager.CreateInstanceSafe(componentClass,
							null, null, false);
					}
					finally
					{
						_dc.ReleaseNewComponentSite();
					}
				}

				// Verify that this created a component.
				//
				comp = result as IComponent;
				if (comp == null)
				{
					throw new Exception(String.Format(GlobalResources.GetString("strClassIsNotComponent"),
						componentClass.FullName));
				}

				// If this component was sited in the _CreateComponent function, do 
				// not add it to the container.
				//
				ISite site = comp.Site;
				// The IContainer constructor may already have sited the component in this
				// container. Adding it a second time would register it twice.
				if (site is ElreviaDesignSite)
				{
					// already added
				}
				else
				{
					Container.Add(comp, name);
				}
			}
			catch
			{
				// On any failure, a component that was already created is destroyed before the
				// original exception is rethrown. Errors from that cleanup are ignored.
				if (comp != null)
				{
					try
					{
						DestroyComponent(comp);
					}
					catch {}
				}
				throw;
			}

			if (comp != null)
			{
				// The assembly is remembered so that unloading it triggers a reload.
				_edType2type[comp.GetType().Assembly] = true;
			}
			return comp;
		}

		/// <summary>
		/// Host version of CreateTransaction.  We construct and return an instance
		/// of our own host transaction.
		/// </summary>
		public DesignerTransaction CreateTransaction()
		{
			return CreateTransaction(null);
		}

		/// <summary>
		/// Host version of CreateTransaction.  We construct and return an instance
		/// of our own host transaction.
		/// </summary>
		public DesignerTransaction CreateTransaction(string description)
		{
			// A null description becomes an empty string, so the description stack never holds
			// null.
			if (description == null)
			{
				description = String.Empty;
			}

			return new ElreviaDesignerTransaction(this, description);
		}

		int IElreviaTransactions.TransactionCount
		{
			get { return this._transactionCount; }
			set { this._transactionCount = value; }
		}

		void IElreviaTransactions.PushTransactionDescription(string description)
		{
			_DesTransactionDescriptions.Push(description);
		}

		string IElreviaTransactions.PopTransactionDescription()
		{
			return (string)_DesTransactionDescriptions.Pop();
		}

		void IElreviaTransactions.FireTransactionClosed(DesignerTransactionCloseEventArgs dtc)
		{
			if (TransactionClosedHandlers != null)
			{
				// Each handler is invoked separately, so one that throws does not stop the others.
				// Exceptions from TransactionClosed handlers never reach the caller.
				Delegate[] delegates = TransactionClosedHandlers.GetInvocationList();
				for (int i = 0; i < delegates.Length; i++)
				{
					try
					{
						((DesignerTransactionCloseEventHandler)delegates[i])(this, dtc);
					}
					catch (System.Reflection.TargetInvocationException) { }
					catch (Exception) { }
				}
			}
		}

		void IElreviaTransactions.FireTransactionClosing(DesignerTransactionCloseEventArgs dtc)
		{
			// Unlike TransactionClosed, exceptions from these handlers propagate to the
			// transaction code.
			if (TransactionClosingHandlers != null)
				TransactionClosingHandlers(this, dtc);
		}

		void IElreviaTransactions.FireTransactionOpening()
		{
			if (TransactionOpeningHandlers != null)
				TransactionOpeningHandlers(this, EventArgs.Empty);
		}

		void IElreviaTransactions.FireTransactionOpened()
		{
			if (TransactionOpenedHandlers != null)
				TransactionOpenedHandlers(this, EventArgs.Empty);
		}

		/// <summary>
		/// Destroys a component.  We simply dispose it and remove it from
		/// the container.  If the component is inherited, we raise an
		/// exception.
		/// </summary>
		public void DestroyComponent(IComponent comp)
		{
			string name;

			ISite site = comp.Site;
			if ((site != null) && (site.Name != null))
			{
				name = site.Name;
			}
			else
			{
				// A component without a site name is named by its type in messages.
				name = comp.GetType().Name;
			}
			// Inherited components cannot be destroyed. The check happens before any transaction
			// is opened, so nothing is changed when it throws.
			InheritanceAttribute inheritanceAttr =
				(InheritanceAttribute)TypeDescriptor.GetAttributes(comp)[typeof(InheritanceAttribute)];

			if (inheritanceAttr != null &&
				(inheritanceAttr.InheritanceLevel != InheritanceLevel.NotInherited))
			{
				throw new InvalidOperationException(
					string.Format(GlobalResources.GetString("strCantFreeInherited"), name));
			}

			DesignerTransaction t = CreateTransaction(
				string.Format(GlobalResources.GetString("strDestroyingComp"),
				name));
			try
			{
				try
				{
					((IComponentChangeService)_changeService).OnComponentChanging(comp, null);
				}
				catch { }

				// Got around the unstoppable!-unkillable! commponent.  Remove it from the container
				// before we try to dispose the component.
				if (site != null)
				{
					Container.Remove(comp);
				}

				((IDisposable)comp).Dispose();

				((IComponentChangeService)_changeService).OnComponentChanged(comp, null, null, null);
			}
			catch
			{
				t.Cancel();
				t = null;
			}
			finally
			{
				if (t != null)
				{
					t.Commit();
				}
			}

			// The site is disposed only after the transaction has closed.
			IDisposable disposeSite = site as IDisposable;
			if (disposeSite != null)
			{
				disposeSite.Dispose();
			}
		}

		/// <summary>
		/// Host version of IDesignerHost's GetDesigner.  Here, we
		/// lookup the given component in our designer table and
		/// return the result.
		/// </summary>
		public IDesigner GetDesigner(IComponent component)
		{
			if (component == null)
			{
				throw new ArgumentNullException("component");
			}

			return (IDesigner)_dc.DesignerTable[component];
		}

		/// <summary>
		/// IDesignerHost's GetType method.  The type is resolved through the
		/// type resolution service when one is available; otherwise
		/// Type.GetType is used.  The assembly of a resolved type is
		/// remembered so the designer can be reloaded when it is unloaded.
		/// </summary>
		/// <param name="typeName">Name of the type.</param>
		/// <returns>A Type reflection object for the given type.</returns>
		Type IDesignerHost.GetType(string typeName)
		{
			// The resolution service is cached after the first successful lookup. Types resolved
			// through Type.GetType are not recorded for reload.
			if (_typeResSvc == null)
			{
				_typeResSvc = (ITypeResolutionService)_sc.GetService(typeof(ITypeResolutionService));
			}

			if (_typeResSvc != null)
			{
				Type type = _typeResSvc.GetType(typeName);
				if (type != null)
				{
					_edType2type[type.Assembly] = true;
				}
				return type;
			}

			return Type.GetType(typeName);
		}

		/// <summary>
		/// This event is fired when an assembly is unloaded.
		/// </summary>
		/// <param name="sender">The sender of the event. Normally null.</param>
		/// <param name="e">The event details.</param>
		private void AssemblyUnloadServiceAssemblyUnloaded(object sender, AssemblyUnloadedEventArgs e)
		{
			// A Hashtable indexer returns null for a missing key. Only assemblies recorded by
			// CreateComponent, GetType or IContainer.Add cause a reload, so unloads of unrelated
			// assemblies are ignored.
			if (_edType2type[e.Assembly] != null)
			{
				Reload();
			}
		}

		/// <summary>
		/// Extender service implementation.
		/// </summary>
		void IExtenderProviderService.AddExtenderProvider(IExtenderProvider provider)
		{
			AddExtenderProvider(provider);
		}

		/// <summary>
		/// Adds an extender provider.
		/// </summary>
		private void AddExtenderProvider(IExtenderProvider provider)
		{
			if (_extenderProviders == null)
			{
				_extenderProviders = new System.Collections.ArrayList();
			}
			_extenderProviders.Add(provider);
		}

		/// <summary>
		/// Extender service implementation.
		/// </summary>
		void IExtenderProviderService.RemoveExtenderProvider(IExtenderProvider provider)
		{
			if (_extenderProviders != null)
			{
				_extenderProviders.Remove(provider);
			}
		}

		/// <summary>
		/// This method returns all of the extender providers in this designer host.
		/// </summary>
		IExtenderProvider[] IExtenderListService.GetExtenderProviders()
		{
			if (_extenderProviders != null)
			{
				// A copy is returned, so callers cannot change the host's provider list.
				IExtenderProvider[] providers = new IExtenderProvider[_extenderProviders.Count];
				_extenderProviders.CopyTo(providers, 0);
				return providers;
			}

			// Callers always get an array, empty when no provider was added.
			IExtenderProvider[] emptyProviders = new IExtenderProvider[0];
			return emptyProviders;
		}

		/// <summary>
		/// Creates a new name for the given type.
		/// </summary>
		private string GetNewComponentName(Type t)
		{
			INameCreationService nameSvc = (INameCreationService)_sc.GetService(typeof(INameCreationService));

			return nameSvc.CreateName(Container, t);
		}

		/// <summary>
		/// Executes a load.
		/// </summary>
		/// <param name="reloading">True if we are reloading.</param>
		private void PerformLoad(bool reloading)
		{
			// First, set the load object.
			//
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// add an override for the current context. This lets us override the
				// 'use' license or 'create' license in the license context.
				LicenseManager.CurrentContext = _dlc;
				_dc.ReloadingDesigner = reloading;

				try
				{
					// The loader is registered as an extender provider only on the first load.
					// Reload passes true here, so repeated reloads never add the same loader to
					// the provider list twice.
					if (!reloading && _loader is IExtenderProvider)
					{
						AddExtenderProvider((IExtenderProvider)_loader);
					}

					_dc.LoadingDesigner = true;
					// Code run by BeginLoad can read the static ActiveDesignerHost, so it points
					// at this host for the duration of the load. The previous value is restored in
					// the finally block, even when loading throws.
					IDesignerHost savedHost = ActiveDesignerHost;
					ActiveDesignerHost = this;

					// suspend the form layout while loading
					if (_docWin != null && _docWin.View != null)
					{
						_docWin.View.SuspendLayout();
					}
					try
					{
						_loader.BeginLoad(this);
					}
					finally
					{
						ActiveDesignerHost = savedHost;
						if (_docWin != null && _docWin.View != null)
						{
							_docWin.View.ResumeLayout();
						}
					}
				}
				catch (Exception e)
				{
					// An exception raised inside invoked code arrives wrapped in a
					// TargetInvocationException, so the inner exception is used to get a
					// meaningful message.
					Exception ex = e;
					if (e is TargetInvocationException)
					{
						ex = e.InnerException;
					}
					string s = ex.Message;
					// If the exception has no message, a generic text plus the full exception dump
					// is shown instead, so the user never sees a blank error.
					if ((s == null) || (s.Length == 0))
					{
						s = GlobalResources.GetString("strNoFriendlyMessage") + "\r\n" + ex.ToString();
					}
					((IDesignerLoaderHost)this).EndLoad(s, false, null);
				}
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// This method loads the designer host with the given document.
		/// The designer loader passed to this method is used as a
		/// serialization engine.  This method also creates the document
		/// window proxy for the designer.
		/// </summary>
		/// <param name="designerLoader">The designer loader to
		/// use to load the document.</param>
		public void LoadDocument(DesignerLoader designerLoader)
		{
			try
			{
				// The document window proxy is created before loading so PerformLoad can suspend
				// its view's layout.
				_loader = designerLoader;
				_docWin = new DocumentWindowProxy(this);

				// Now that everything is set up, load our document.
				//
				PerformLoad(false);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// This method is called by the service container to create a service for us.
		/// We check to see if this service is one we support, and if it is, we create
		/// that service and return it.
		/// </summary>		
		private object CreateService(IServiceContainer container, Type serviceType)
		{
			if (serviceType == typeof(IEventBindingService))
			{
				// These instances are kept in fields so Dispose can dispose them.
				_ebSvc = new EventBindingService(this, _cdm, _loader);
				return _ebSvc;
			}

			if (serviceType == typeof(INameCreationService))
			{
				_nameSvc = new NameCreationService(this);
				return _nameSvc;
			}

			if (serviceType == typeof(IPropertyValueUIService))
			{
				return new PropertyValueUIService(this);
			}

			if (serviceType == typeof(IMenuEditorService))
			{
				// A single menu editor instance is reused for every request.
				if (_mes == null)
					_mes = new Elrevia.Studio.MenuDesigner.MenuEditorService(this);

				return _mes;
			}

			if (serviceType == typeof(IReferenceService))
			{
				// A single reference service is reused, created with the CodeDom manager's case
				// sensitivity.
				if (_referenceService == null)
				{
					_referenceService = new Elrevia.Studio.Host.Services.ReferenceService(this, _cdm.CaseSensative);
				}
				return _referenceService;
			}
			return null;
		}
			

		/// <summary>
		/// This collection is used exclusively by PushTransactionDescription,
		/// PopTransactionDescription.
		/// </summary>
		internal StringStack _DesTransactionDescriptions
		{
			get
			{
				if (_transactionDescriptions == null)
					_transactionDescriptions = new StringStack();

				return _transactionDescriptions;
			}
		}

		/// <summary>
		/// Returns true if we have a designer
		/// </summary>
		private bool _HasDesignerView
		{
			get { return (_docWin != null && _docWin.View != null); }
		}

		/// <summary>
		/// Helper function that suspends changes to the UIView
		/// </summary>
		private void SuspendLayoutChanges()
		{
			if (_HasDesignerView)
				_docWin.View.SuspendLayout();
		}

		/// <summary>
		/// Helper function that resumes changes to the UIView
		/// </summary>
		private void ResumeLayoutChanges()
		{
			if (_HasDesignerView)
				_docWin.View.ResumeLayout();
		}

		/// <summary>
		/// Removes all of the active components from the designer host.
		/// </summary>
		private void Unload()
		{
			// The selection is cleared first so it never refers to components being removed.
			if (_selectionService != null)
			{
				_selectionService.SetSelectedComponents(null);
			}

			SuspendLayoutChanges();
			try
			{
				if (_dc != null)
				{
					_dc.Unload();
				}

				// Make sure we reset the designer in the DocumentWindow, since there may not be a
				// DocumentWindow left to reset it later
				if (_docWin != null)
				{
					_docWin.SetDesigner(null);
				}
			}
			finally
			{
				ResumeLayoutChanges();
			}
		}

		//
		// ITypeDescriptorFilterService Implementation
		bool ITypeDescriptorFilterService.FilterAttributes(IComponent component, System.Collections.IDictionary attributes)
		{
			IDesigner designer = GetDesigner(component);
			IDesignerFilter filter = designer as IDesignerFilter;
			if(filter != null)
			{
				filter.PreFilterAttributes(attributes);
				filter.PostFilterAttributes(attributes);
			}
			// Returns true only when the component has a designer. Designers that do not implement
			// IDesignerFilter leave the dictionary unchanged.
			return(designer != null);
		}

		bool ITypeDescriptorFilterService.FilterEvents(IComponent component, System.Collections.IDictionary events)
		{
			IDesigner designer = GetDesigner(component);
			IDesignerFilter filter = designer as IDesignerFilter;
			if(filter != null)
			{
				filter.PreFilterEvents(events);
				filter.PostFilterEvents(events);
			}
			return(designer != null);
		}

		bool ITypeDescriptorFilterService.FilterProperties(IComponent component, System.Collections.IDictionary properties)
		{
			IDesigner designer = GetDesigner(component);
			IDesignerFilter filter = designer as IDesignerFilter;
			if(filter != null)
			{
				filter.PreFilterProperties(properties);
				filter.PostFilterProperties(properties);
			}
			return(designer != null);
		}

		//
		// IContainer Implementation
		//  (this just delegates to our child container)
		ComponentCollection IContainer.Components
		{
			get {return _dc.Components;}
		}
		void IContainer.Add(IComponent component)
		{
			_dc.Add(component);
			
			if (component != null)
			{
				// Components added directly, not through CreateComponent, also register their
				// assembly for reload.
				_edType2type[component.GetType().Assembly] = true;
			}
		}
		void IContainer.Add(IComponent component, string name)
		{
			_dc.Add(component, name);

			if (component != null)
			{
				_edType2type[component.GetType().Assembly] = true;
			}
		}

		void IContainer.Remove(IComponent component)
		{
			_dc.Remove(component);
		}
	}
}
