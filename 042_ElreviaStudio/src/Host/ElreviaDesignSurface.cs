/*
 * Extends the framework DesignSurface with this host's services, undo support, document window and
 * error reporting. The constructor registers extra services and a DocumentWindowProxy.
 * DoInitialLoad then starts loading and adds an undo engine and a name creation service suited to
 * the kind of loader. The load and unload overrides pause view layout around each phase, attach or
 * detach the root designer on the document window, and send errors to a message group shared by
 * all surfaces. Dispose takes the undo services, the window and the recorded services out of the
 * container before the base class disposes.
 */
namespace Elrevia.Studio.Host
{
	using System;
	using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.CodeDom;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Drawing.Design;
	using Elrevia.Studio.Host.Serialization;
	using Elrevia.Studio.Host.Services;
	using Elrevia.Studio.MenuDesigner;
	using Elrevia.Studio.ToolsAPI;

	public class ElreviaDesignSurface : DesignSurface {
		/// <summary>
		/// Holds the service types registered through AddMustRemoveService; Dispose removes each of
		/// them from the container.
		/// </summary>
		private readonly ArrayList servicesToRemove = new ArrayList();
		private IElreviaDocumentWindow documentWindow;
		/// <summary>
		/// True when the last DoInitialLoad received a NewDesignerLoader. It is set before
		/// BeginLoad runs.
		/// </summary>
		private bool usesNewLoader;

		private EventBindingService eventBindingService;
        /// <summary>
        /// Static, so the message service lookup is shared by every surface. Dispose resets it to
        /// null, and ShowDesignerErrors fetches it again.
        /// </summary>
        private static Elrevia.Studio.ToolsAPI.IOTAMessageService messageServices;
		private static string strLoadErrors;

		/// <summary>
		/// Adapts one loader or flush error to the IDE's custom message interface so it can be
		/// listed in the message view.
		/// </summary>
		private class DesignerErrorMessage : Elrevia.Studio.ToolsAPI.IOTACustomMessage
		{
			public DesignerErrorMessage(object error) 
			{
                if (error is System.ComponentModel.Design.Serialization.CodeDomSerializerException)
				{
					CodeDomSerializerException cdse = (CodeDomSerializerException)error;
					message = cdse.Message;
					if (cdse.LinePragma != null)
					{
						lineNumber = cdse.LinePragma.LineNumber;
						filename   = cdse.LinePragma.FileName;
					}
                }
                else if (error is System.Exception)
				{
					Exception e = (Exception)error;
					message = e.Message;
				}
				else if (error != null)
				{
					message = error.ToString();
				}
				else 
				{
					message = GlobalResources.GetString("strUnknownError");
				}

				// A product name in the text is rewritten to this studio's name, the same rewrite
				// BuildErrorMessage applies.
				message = message.Replace("Visual Studio", "Elrevia Developer Studio");
		    }

			void IOTACustomMessage.ShowHelp() { }
			string IOTACustomMessage.FileName
			{
				get { return filename; }
			}
			int IOTACustomMessage.LineNumber
			{
				get { return lineNumber; }
			}
			int IOTACustomMessage.ColumnNumber
			{
				// No column is known, so every message points at column 1.
				get { return 1; }
			}
			string IOTACustomMessage.LineText
			{
				get { return message; }
			}
			/// <summary>
			/// Messages are flat: they have no children, and GetChild always returns null.
			/// </summary>
			int IOTACustomMessage.ChildCount
			{
				get { return 0; }
			}
			IOTACustomMessage IOTACustomMessage.GetChild(int index)
			{
				return null;
			}

			private string filename;
			private string message;
			private int    lineNumber = 0;
		}

		public ElreviaDesignSurface(IServiceProvider parentProvider) : base(parentProvider) 
		{
			// This runs after the base constructor has set up the service container, so GetService
			// can already return the designer host here.
			AddAdditionalServices();
		}

		#region UsesNewLoader
		public bool UsesNewLoader
		{
			get { return usesNewLoader; }
		}
		#endregion

		#region DoInitialLoad

		public void DoInitialLoad(DesignerLoader designerLoader) 
		{
			NewDesignerLoader newDesignerLoader = designerLoader as NewDesignerLoader;
			// Recorded before loading so that UsesNewLoader is correct while the load runs.
			usesNewLoader = newDesignerLoader != null;

			// The undo and naming services below are added only after BeginLoad returns.
			BeginLoad( designerLoader );

			if( newDesignerLoader != null )
			{
				IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
				NewUndoRedo undoEngine = new NewUndoRedo(host);
				newDesignerLoader.UndoEngine = undoEngine;
				// The same engine is registered twice. As UndoEngine it is removed and disposed
				// first in Dispose. As IElreviaUndoRedo it is recorded for removal with the other
				// listed services.
				AddDisposableService( typeof(UndoEngine), undoEngine );
				AddMustRemoveService( typeof( IElreviaUndoRedo ), undoEngine );

                IOTAProject project = (IOTAProject)GetService( typeof( IOTAProject ) );
                // isNet is true only when a project service exists and its personality equals
                // sDelphiDotNetPersonality.
                bool isNet =(project != null && project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality); 
                // The current name service is fetched first so the new one can delegate to it. It
                // is then removed, because ServiceContainer.AddService throws when the type is
                // already registered.
                INameCreationService delegatedService = (INameCreationService)GetService( typeof( INameCreationService ) );

                ServiceContainer.RemoveService( typeof( INameCreationService ) );
                AddDisposableService( typeof( INameCreationService ), new NewNameCreationService( delegatedService, isNet ) );
            }
			else
			{
                // Other loaders get a DesignerUndoRedoManager, registered under its own type for
                // Dispose and as IElreviaUndoRedo, plus a NameCreationService for the host.
                IDesignerHost dh = GetService(typeof(IDesignerHost)) as IDesignerHost;
                Serialization.DesignerUndoRedoManager undoRedo = new Serialization.DesignerUndoRedoManager( dh );
                AddDisposableService( typeof(Serialization.DesignerUndoRedoManager), undoRedo );
                AddMustRemoveService( typeof( IElreviaUndoRedo ), undoRedo );
                AddDisposableService( typeof(INameCreationService), new NameCreationService(dh) );
            }
		}
		#endregion

		#region CreateInstance

		protected override object CreateInstance(Type type) 
		{
			// A type whose full name is System.ServiceProcess.ServiceBase is created as a plain
			// Component. Every other type, including null, goes to the base unchanged.
			if (type != null && type.FullName.Equals("System.ServiceProcess.ServiceBase"))
				type = typeof(System.ComponentModel.Component);
			return base.CreateInstance(type);
		}
		#endregion

		#region OnViewActivate

		protected override void OnViewActivate(EventArgs e) 
		{
			// Activating this surface's view makes it the active surface of the
			// DesignSurfaceManager found through the provider.
			DesignSurfaceManager dsManager = (DesignSurfaceManager)this.GetService(typeof(DesignSurfaceManager));
			dsManager.ActiveDesignSurface = this;
		}
		#endregion

		#region OnDesignerFlushed

		/// <summary>
		/// Errors from a flush replace those already listed in the message group. After that, the
		/// license manager, when present, is flushed for the host.
		/// </summary>
		internal void OnDesignerFlushed(ICollection errorCollection) 
		{
			//reports designer errors to the 'error list'
			ShowDesignerErrors(errorCollection);

			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			DesignerLicenseManager licenseManager = (DesignerLicenseManager)GetService(typeof(DesignerLicenseManager));
			if (licenseManager != null)
				licenseManager.Flush(host);
		}
		#endregion

		#region AddAdditionalServices

		private void AddAdditionalServices() 
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			IExtenderProviderService extenderProviderService = (IExtenderProviderService)GetService(typeof(IExtenderProviderService));

			RefactorRenameService refactorRenameService = new RefactorRenameService();
			AddDisposableService(typeof(IRefactorRenameService),refactorRenameService);

			// One callback serves three service types. The container calls OnCreateService the
			// first time each type is requested, so those services are built only when used.
			ServiceCreatorCallback serviceCreatorCallback = new ServiceCreatorCallback(OnCreateService);
			AddMustRemoveService(typeof(IEventBindingService), serviceCreatorCallback);
			AddDisposableService(typeof(IMenuCommandService), new Elrevia.Studio.Host.Services.MenuCommandService(host) );
			AddDisposableService(typeof(IMenuEditorService), serviceCreatorCallback);
			AddDisposableService(typeof(IPropertyValueUIService), serviceCreatorCallback);
			AddDisposableService(typeof(DynamicPropertiesService), new DynamicPropertiesService(host));

			// The proxy has no real window yet; one is created from the root designer in OnLoaded.
			documentWindow = new DocumentWindowProxy( host );
			AddMustRemoveService(typeof(IElreviaDocumentWindow), documentWindow);
		}
		#endregion

		#region OnCreateService

		private object OnCreateService(IServiceContainer container, Type serviceType) 
		{
			// The event binding service is also kept in a field so Dispose can dispose it. The
			// other two services are returned without being kept.
			if (serviceType == typeof(IEventBindingService)) 
			{
				CodeDomManager codeDomMgr = GetService(typeof(CodeDomManager)) as CodeDomManager;
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;

				eventBindingService = new EventBindingService(host, codeDomMgr);
				return eventBindingService;
			}
			else if (serviceType == typeof(IPropertyValueUIService))
			{
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				return new PropertyValueUIService(host);
			}
			
			else if( serviceType == typeof(IMenuEditorService) )			
			{
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				return new Elrevia.Studio.MenuDesigner.MenuEditorService( host );
			}
			// Any other type yields null.
			return null;
		}
		#endregion

		#region AddMustRemoveService 
		/// <summary>
		/// All services which are added using this method will automatically be removed by the
		/// Dispose() method while calling Dispose() on the class.
		/// This is useful for your own service-objects and for services that cannot be removed
		/// during BasicDesignSurface.Dispose().
		/// </summary>
		/// <param name="type">type of service to be instantiated</param>
		/// <param name="instance">instance of the service to be added</param>
		private void AddMustRemoveService(Type type, object instance) 
		{
			ServiceContainer.AddService(type, instance);
			// Only the type is recorded, because Dispose removes services by type.
			servicesToRemove.Add(type);
		}
		#endregion

		#region AddDisposableService

		/// <summary>
		/// Unlike AddMustRemoveService, nothing is recorded, so this class's Dispose does not
		/// remove these types itself.
		/// </summary>
		private void AddDisposableService(Type type, object instance) 
		{
			ServiceContainer.AddService(type, instance);
		}
		#endregion

		#region BuildErrorMessage

		/// <summary>
		/// Creates a single error message from a list of errors. 
		/// </summary>
		/// <returns></returns>
		private string BuildErrorMessage(bool hasSucceeded, ICollection errors) 
		{
			// A successful load yields null, which OnLoaded passes straight to ShowDesignerError.
			if (hasSucceeded)
				return null;

			string msg = "";
			bool firstError = true;

			try 
			{
				string newMsg;
				// Non-null messages are joined with one space, so errors "A" and "B" give "A B".
				// If enumeration throws, for example on an element that is not an Exception, the
				// catch keeps the text gathered so far.
				foreach (Exception ex in errors) 
				{
					if (ex!=null)
					{
						if (!firstError)
							msg += " ";

						newMsg = ex.Message.Replace("Visual Studio", "Elrevia Developer Studio");

						msg += newMsg;
						firstError = false;
					}
				}
			} 
			catch 
			{
			}

			// When no message was gathered, such as for an empty or all-null collection, a generic
			// load error text is used.
			if (msg=="")
				msg = GlobalResources.GetString("strUnknownLoadError");

			return msg;
		}
		#endregion

		#region OnLoading

		protected override void OnLoading(EventArgs e) 
		{
			// Layout is paused before the base raises Loading and resumed in OnLoaded, so it stays
			// paused while the load fills the view.
			SuspendViewLayout();

			base.OnLoading(e);
		}
		#endregion

		#region OnLoaded

		protected override void OnLoaded(LoadedEventArgs e) 
		{
			// Layout is resumed first, so the view is laid out before it is shown and focused
			// below.
			ResumeViewLayout();

			if (documentWindow!=null)
			{
				//if loaded successfully, set the designer-ref and activate it
				if (e.HasSucceeded)
				{
					IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
					// On success the root component's designer is attached; on failure null is set
					// instead.
					IRootDesigner designer = host.GetDesigner(host.RootComponent) as IRootDesigner;
					documentWindow.SetDesigner(designer);
				}
				else
					documentWindow.SetDesigner(null);

				//shows the visual error-messages
				documentWindow.ShowDesignerError( BuildErrorMessage(e.HasSucceeded, e.Errors) );
				// The window is made visible whether or not loading succeeded, so a failed load
				// still shows its error text.
				documentWindow.DocumentVisible = true;

				//if the "form-view" already exists, focus it
				if (ViewIsValid)
					documentWindow.View.Focus();
			}			
			
			//reports designer errors to the 'error list'
			ShowDesignerErrors(e.Errors);

			// The base call comes last, so Loaded handlers see the designer attached and the
			// errors already listed.
			base.OnLoaded(e);
		}
		#endregion

		#region OnUnloading

		protected override void OnUnloading(EventArgs e) 
		{
			CodeDomManager cdm = GetService(typeof(CodeDomManager)) as CodeDomManager;
			// A dirty designer is flushed before unloading starts, so pending edits reach the code
			// first.
			if (cdm != null && cdm.DesignerDirty)
				Flush();

			// The loader service is asked to begin unloading only when it also implements
			// IDesignerUnloader.
			IDesignerUnloader unloader = GetService(typeof(IDesignerLoaderService)) as IDesignerUnloader;
			if (unloader != null)
				unloader.BeginUnload();

			SuspendViewLayout();

			base.OnUnloading(e);
		}
		#endregion

		#region OnUnloaded

		protected override void OnUnloaded(EventArgs e) 
		{
			// Detaching the designer lets the proxy keep its window for the next load.
			if (documentWindow != null)
				documentWindow.SetDesigner(null);

			ResumeViewLayout();

			base.OnUnloaded(e);
		}
		#endregion

		#region LoaderErrorsString
		private static string LoaderErrorsString()
		{
			// The resource text is read once and cached in a static field for all surfaces.
			if (strLoadErrors == null)
			{
				strLoadErrors =  GlobalResources.GetString("strLoadErrors");
			}

			return strLoadErrors;
		}
		#endregion

		#region Helper Functions (view visible, resume..., reports designer errors)


		private bool ViewIsValid
		{
			get 
			{
				// Both the window and its view must exist; the proxy's View stays null until a
				// real window has been created.
				return ( documentWindow != null && documentWindow.View != null );
			}
		}

		private void SuspendViewLayout() 
		{
			if (ViewIsValid)
				documentWindow.View.SuspendLayout();
		}

		private void ResumeViewLayout() 
		{
			if (ViewIsValid)
				documentWindow.View.ResumeLayout();
		}

		/// <summary>
		/// The IDE message service is looked up through ElreviaIDE on first use. If it cannot be
		/// found, the errors are dropped.
		/// </summary>
		private static void ShowDesignerErrors(ICollection errorCollection) 
		{
			if( messageServices == null )
			{
				messageServices = (IOTAMessageService)ElreviaIDE.GetService( typeof( IOTAMessageService ) );
			}
			if( messageServices == null )
				return;

            IOTAMessageGroup messageGroup = messageServices.GetGroup( LoaderErrorsString() );
			if (messageGroup != null)
			{
				// The group is cleared on every call, so a null or empty collection removes errors
				// left by an earlier load or flush.
				messageServices.ClearMessageGroup(messageGroup);
			}

			if (errorCollection != null && errorCollection.Count > 0) 
			{
				// The group is created only when there is something to add to it.
				if( messageGroup == null )
					messageGroup = messageServices.AddMessageGroup( LoaderErrorsString() );

				foreach (object error in errorCollection) 
				{
					IOTACustomMessage message = new DesignerErrorMessage(error);
					messageServices.AddCustomMessage(message,messageGroup);
				}

				// The message view is brought up only when errors were added.
				messageServices.ShowMessageView( messageGroup );
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
                // The field is static, so disposing any one surface makes every surface look the
                // service up again on its next error report.
                messageServices = null;
				//the removal of UndoEngine and DesignerUndoRedoManager services
				//can't be accomplished within BasicDesignSurface.Dispose(), because
				//objects (internal undoengines) may create undo actions after running the
				//Dispose() logic of this class...
                IDisposable undoEngine = GetService(typeof(UndoEngine)) as IDisposable;
                if (undoEngine != null)
				{
                    // The engine is taken out of the container before being disposed, so later
                    // lookups no longer return it.
                    ServiceContainer.RemoveService(typeof(UndoEngine));
                    undoEngine.Dispose();
				}
					
                IDisposable undoRedo = GetService(typeof(Elrevia.Studio.Host.Serialization.DesignerUndoRedoManager)) as IDisposable;
                if (undoRedo != null)
				{
                    ServiceContainer.RemoveService(typeof(Elrevia.Studio.Host.Serialization.DesignerUndoRedoManager));
                    undoRedo.Dispose();
				}

				if( documentWindow != null )
				{
					((System.IDisposable)documentWindow).Dispose();
					// Clearing the reference makes ViewIsValid false for any later layout call.
					documentWindow = null;
				}

				// This removes every service added through AddMustRemoveService, including the
				// undo service types registered as IElreviaUndoRedo.
				foreach( Type t in servicesToRemove )
				{
					// This also removes the IElreviaDocumentWindow and IEventBindingService
					// entries. The UndoEngine and DesignerUndoRedoManager types handled above are
					// not in this list.
					ServiceContainer.RemoveService( t );
				}


				if (eventBindingService != null)
				{
					((System.IDisposable)eventBindingService).Dispose();
					// The event binding service is disposed only after its registration was
					// removed in the loop above.
					eventBindingService = null;
				}
			}
			
			// The base surface is disposed last, after the services above have been taken out.
			base.Dispose (disposing);
		}
		#endregion
	}
}
