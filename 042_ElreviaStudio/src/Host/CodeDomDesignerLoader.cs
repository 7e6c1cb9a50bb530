using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host.Serialization;
using System;
using System.CodeDom;
using System.Text;
using System.Security;
using System.Collections;
using Elrevia.Studio.Host;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using DesignerSerializationManager = Elrevia.Studio.Host.Serialization.DesignerSerializationManager;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// A designer loader that loads the design surface from the code DOM
	/// and flushes designer changes back into it.
	/// </summary>
	public class CodeDomDesignerLoader : DesignerLoader, IDesignerUnloader, IDesignerLoaderService {
		/// <summary>
		/// Set only by BeginLoad and cleared when the last load dependency completes; Reload
		/// refuses to queue a reload while it is true.
		/// </summary>
		private bool			loading;			// are we inside of a load?
		/// <summary>
		/// BeginLoad adds one dependency for itself, so the count is at least one until its finally
		/// block calls DependentLoadComplete.
		/// </summary>
		private int				loadRefCount;		// the number of dependent loads
		private string			baseClassName;		// base class, stored in between loads
		private string			fatalError;			// fatal error that we should relay when the load is complete
		private IDesignerLoaderHost	host;			// the host that is loading us
        private OldCodeDomManager codeDomManager;      // our current code DOM parser
        private DesignerSerializationManager serializationManager;
        private IOTAEventMethodsService eventMethodsService; // service to manage VCL events and methods
        private DesignSurface designSurface;

        private bool            isDesignerActive;
        private bool            reloadOnIdle;
        private bool            reloadOnActivate;

		public CodeDomDesignerLoader(
            OldCodeDomManager   codeDomManager,     // makes a CodeDom instance from editor text
            DesignSurface       designSurface)      // the design SURFACE
		{
            this.codeDomManager = codeDomManager;
            this.designSurface = designSurface;

            // The idle handler added here is removed only in Dispose; a reload requested while the
            // designer is active waits for the next idle pass.
            IOTAIdleNotifier notifier = ElreviaIDE.GetService(typeof(IOTAIdleNotifier)) as IOTAIdleNotifier;
            if (notifier != null)
            {
                notifier.Idle += Application_Idle;
            }
		}




		/// <summary>
		/// Indicates whether the loader is currently loading the design surface.
		/// </summary>
		public override bool Loading {
			get {
				return loading;
			}
		}
		
		/// <summary>
		/// Called when the designer loader should begin loading the design surface.
		/// </summary>
		public override void BeginLoad(IDesignerLoaderHost host) {
			
			if (host == null) {
				throw new ArgumentNullException("host");
			}

            // Reset state, so we can reload
            ResetState();
			this.host = host;
			loadRefCount = 0;
            bool successful = false;
			baseClassName = null;
			fatalError = null;

			loading = true;
			try {
                serializationManager = new DesignerSerializationManager(codeDomManager, host);
                host.AddService(typeof(IDesignerSerializationService), new DesignerSerializationService(codeDomManager, serializationManager));
                host.AddService(typeof(IDesignerSerializationManager), serializationManager);

                ((IDesignerLoaderService)this).AddLoadDependency();	// treat this as an async load
                // Passing true makes the serialization manager keep its name tables after
                // deserialization, until DependentLoadComplete clears them.
                successful = serializationManager.Load(out baseClassName, /*primary=*/true, out fatalError) && baseClassName != null;
                host.Activated += OnDesignerActivate;
                host.Deactivated += OnDesignerDeactivate;
			} 
			catch (Exception e) {
				successful = false;
				fatalError = string.Format(GlobalResources.GetString("strSerilizeFatalError"), e.Message);
			} 
			finally {
                ((IDesignerLoaderService)this).DependentLoadComplete(successful, serializationManager.SerializeErrors);
			}


		}

        // Handle designer activation

        private void OnDesignerActivate(object sender, EventArgs e)
        {
            isDesignerActive = true;
            // Either pending flag triggers a reload here, and both are cleared first so the same
            // request is not handled twice.
            if (reloadOnActivate || reloadOnIdle)
            {
                reloadOnIdle = false;
                reloadOnActivate = false;
                ReloadHost(); // reload the designer
            }
        }

        private void OnDesignerDeactivate(object sender, EventArgs e)
        {
            isDesignerActive = false;
        }


		/// <summary>
		/// This is a duplicate of DesignSurface's private HookChangeEvents
		/// </summary>
		/// <param name="hooking"></param>
		private void HookChangeEvents(bool hooking) {
			// With no host yet there is nothing to hook; an unhook during unload after ResetState
			// is skipped for the same reason.
			if (host == null) {
				return;
			}

			IComponentChangeService cs = host.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (cs == null) {
				return;
			}

			if (hooking) {
				cs.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
				cs.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
				cs.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
				cs.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
			}
			else {
				cs.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
				cs.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				cs.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
				cs.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
			}
		}

		/// <summary>
		/// Resets internal state.
		/// </summary>
		private void ResetState() {

			// Reset event mapping.
            if (codeDomManager != null && EventMethodsService != null)
            {
                EventMethodsService.ResetState();
            }

			// Remove our services.
			if (host != null) {
				HookChangeEvents(false);
                host.RemoveService(typeof(IDesignerSerializationService));
                host.RemoveService(typeof(IDesignerSerializationManager));
				// Clearing host also stops EventMethodsService from resolving and blocks Reload
				// and the idle reload.
				host = null;
			}

            if (serializationManager != null)
            {
                IDisposable disp = serializationManager as IDisposable;
                if (disp != null)
                    disp.Dispose();
                serializationManager = null;
            }
		}
		

        public override void Dispose()
        {
            // host is dereferenced here without a null check, so Dispose expects BeginLoad to have
            // run.
            host.Activated -= OnDesignerActivate;
            host.Deactivated -= OnDesignerDeactivate;
            ResetState();

            IOTAIdleNotifier notifier = ElreviaIDE.GetService(typeof(IOTAIdleNotifier)) as IOTAIdleNotifier;
            if (notifier != null)
            {
                notifier.Idle -= Application_Idle;
            }
        }

		private bool GetConversionSupported(TypeConverter converter, Type conversionType) {
			return converter.CanConvertFrom(conversionType) && converter.CanConvertTo(conversionType);
		}

		/// <summary>
		/// This is the primary flush entry point for the designer.  It serializes the
		/// designer into the code DOM and notifies the design surface of any errors.
		/// </summary>
		public override void Flush() {
			if (serializationManager != null) 
			{
				Cursor activeCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try 
				{
					// Flush returns whether the designer was dirty; errors are only passed to the
					// surface when something was serialized.
					if (serializationManager.Flush()) 
					{
						int errorIndex = 0;
						string[] errors = new string[serializationManager.SerializeErrors.Count];
						foreach (object error in serializationManager.SerializeErrors) 
						{
							if (error is Exception) 
							{
								errors[errorIndex] = ((Exception)error).Message;
							}
							else 
							{
								errors[errorIndex] = error.ToString();
							}
							errorIndex++;
						}

						LoadedEventArgs args = new LoadedEventArgs(true, errors);
                        (designSurface as ElreviaDesignSurface).OnDesignerFlushed(errors);
					}
				} 
				finally 
				{
					Cursor.Current = activeCursor;
				}
			}
		}

		/// <summary>
		/// This is called when the designer is changed.  We record this and mark
		/// the code manager as dirty.
		/// </summary>
		private void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            // Only sets the dirty flag; the code is regenerated later in Flush, which skips the
            // work when this is still false.
            codeDomManager.DesignerDirty = true;
		}

		/// <summary>
		/// This is called when a new component is added to the designer.  We record this and
		/// mark the code manager as dirty.
		/// </summary>
		private void OnComponentAdded(object sender, ComponentEventArgs ce) {
            codeDomManager.DesignerDirty = true;
		}

		private void OnComponentRename(object sender, ComponentRenameEventArgs args) {
            codeDomManager.ComponentRenamed(args.Component, args.OldName, args.NewName);
		}

		/// <summary>
		/// This is called when a component is removed from the designer.  We pass the
		/// removal on to the code manager and drop the component's event methods.
		/// </summary>
		private void OnComponentRemoved(object sender, ComponentEventArgs ce) {

			// Removed components are expected to still have a site so that their name can be
			// passed to the code manager.
			ISite site = ce.Component.Site;
            codeDomManager.ComponentRemoved(site.Name);
            
            if (EventMethodsService != null)
                EventMethodsService.RemoveComponentEventMethods(ce.Component);
            
		}


		/// <summary>
		/// Retrieves IOTAEventMethodsService from the environment. This
		/// service manages event handling code.
		/// </summary>
        private IOTAEventMethodsService EventMethodsService
		{
			get 
			{
				// Without a host this returns whatever was cached before, which may be null.
				if (host != null)
				{
					if (eventMethodsService == null) 
					{ 
						eventMethodsService = (IOTAEventMethodsService) host.GetService(typeof(IOTAEventMethodsService));
					}
				}
				return eventMethodsService;
			}
		}
		
		/// <summary>
		/// Invoked when the designer is being unloaded.
		/// </summary>
		void IDesignerUnloader.BeginUnload() {
			HookChangeEvents(false);
		}

		/// <summary>
		/// Increments the dependent load reference, indicating that
		/// some component on the designer must call DependentLoadComplete
		/// before the load can really complete.
		/// </summary>
		void IDesignerLoaderService.AddLoadDependency() {
			loadRefCount++;
		}

		/// <summary>
		/// Decrements the dependent load reference count.  If the
		/// load reference count ever reaches zero, EndLoad is called
		/// on the loader host and our Loading property becomes false.
		/// The errors parameter is a collection of exceptions indicating
		/// the errors that happened in the load.
		/// </summary>
		void IDesignerLoaderService.DependentLoadComplete(bool successful, ICollection errors) {
			// A completion without a matching AddLoadDependency is treated as a usage error.
			if (loadRefCount == 0) {
				throw new InvalidOperationException();
			}

			loadRefCount--;
			if (loadRefCount == 0) {
                if (serializationManager != null)
                {
                    serializationManager.DependentLoadComplete();
                }
				
                // loading is cleared before EndLoad so that code running inside EndLoad sees the
                // load as finished.
                loading = false;
				if (successful) {
					host.EndLoad(baseClassName, successful, errors);
				}
				else {
					// A failed load always gives EndLoad a message, either the one caught during
					// loading or a general one.
					if (fatalError == null) {
						fatalError = GlobalResources.GetString("strFatalLoadError");
					}
					host.EndLoad(fatalError, successful, errors);
				}

				// Change tracking starts only after the load, so components created while
				// deserializing do not mark the designer dirty.
				HookChangeEvents(true);
			}
		}

		/// <summary>
		/// Requests that our loader reload the designer from the source.
		/// We delay if the designer is active to allow the user to finish
		/// what they're doing.
		/// </summary>
		bool IDesignerLoaderService.Reload() {
			// The reload is never done here; it is deferred to the next idle pass if the designer
			// is active, or to the next activation if not.
			if (host != null && !loading) {
                if (isDesignerActive)
                {
                    reloadOnIdle = true;
                }
                else
                {
                    reloadOnActivate = true;
                }
                return true;
			}
			return false;
		}

        private void ReloadHost()
        {
            IElreviaDesignerLoaderHost bh = (IElreviaDesignerLoaderHost)host.GetService(typeof(IElreviaDesignerLoaderHost));
            // The loader host service can take over the reload; the plain host reload runs only if
            // it is missing or declines.
            if (bh == null || !bh.OverrideReload())
                host.Reload();
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Skips while dependent loads are still outstanding, leaving the flag set for a later
            // idle pass.
            if (reloadOnIdle && loadRefCount == 0 && host != null)
            {
                reloadOnIdle = false;
                ReloadHost(); // reload the designer
            }
        }
    }
}
