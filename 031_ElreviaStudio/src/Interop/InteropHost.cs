/*
 * Wraps one designer host for COM callers. The constructor registers a popup menu service on the
 * host. The members look up designer services lazily through that host and wrap what they find in
 * interop objects. Dispose removes the registration and drops the host references, after which
 * IsActive returns false and FindMenuCommand and DesignerView return null.
 */
namespace Elrevia.Studio.Interop
{
    using System;
    using System.ComponentModel.Design;
    using System.Runtime.InteropServices;
	using Elrevia.Studio.Host;

    /// <summary>
    /// A wrapper around an IDesignerHost.
    /// </summary>
    internal class InteropHost : IInteropHost, IDisposable
    {
        #region Fields

        IDesignerHost designerHost;

        IServiceProvider serviceProvider;

        ElreviaPopupMenuService popupMenuService;

        IDesignerEventService designerEventService;

        IMenuCommandService menuCommandService;

        #endregion

        #region Constructors and Destructors

        public InteropHost(IDesignerHost designerHost)
        {
            this.designerHost = designerHost;
            // The host serves as its own service provider, so every lookup goes through its
            // service container; clearing this field in Dispose is what disables IsActive and
            // FindMenuCommand.
            this.serviceProvider = designerHost;
            this.popupMenuService = new ElreviaPopupMenuService(designerHost);
			// Other code resolving IElreviaPopupMenuService from this host gets this instance
			// until Dispose removes it.
			designerHost.AddService(typeof(IElreviaPopupMenuService), popupMenuService);
        }

        #endregion

        #region Interface IInteropHost

		IDesignerHost IInteropHost.DesignerHost
		{
			get
			{
				return this.designerHost;
			}
		}

		bool IInteropHost.IsActive
		{
			get 
			{
				if (serviceProvider != null)
				{
					// The resolved service is cached; if the host has none, the lookup is retried
					// on every read.
					if (designerEventService == null)
						designerEventService = (IDesignerEventService)serviceProvider.GetService(typeof(IDesignerEventService));
					if (designerEventService != null)
					{
						IDesignerHost activeDesigner = designerEventService.ActiveDesigner;
						// Reference comparison: true only when this exact host is the one reported
						// as active.
						return activeDesigner == designerHost;
					}
				}
				return false;
			}
		}

		IInteropWindow IInteropHost.DesignerView
		{
			get
			{
				if (designerHost != null)
				{
					// Assumes the host is a ElreviaDesignerHost; any other implementation throws
					// an invalid cast here.
					IElreviaDocumentWindow window = ((ElreviaDesignerHost)designerHost).DocumentWindow;
					if ((window != null) && (window.View != null))
					{
						return new InteropWindow(window.View);
					}
				}
				return null;
			}
		}

		IInteropMenuCommand IInteropHost.FindMenuCommand(string guid, int id)
		{
			if (serviceProvider != null)
			{
				if (menuCommandService == null)
					menuCommandService = (IMenuCommandService)serviceProvider.GetService(typeof(IMenuCommandService));
				if (menuCommandService != null)
				{
					// new Guid throws on null or malformed text, so callers must pass a valid GUID
					// string.
					CommandID cmdId = new CommandID(new Guid(guid), id);
					MenuCommand menuCommand = menuCommandService.FindCommand(cmdId);
					// An unknown GUID and id pair yields null rather than an exception; the
					// wrapper always gets an empty string as its second argument.
					if (menuCommand != null)
						return new InteropMenuCommand(menuCommand, string.Empty);
				}
			}
			return null;
		}

		#endregion

        #region Disposal

		public void Dispose()
		{
			if (designerHost != null)
			{
				// The service is removed before the host reference is cleared. On a second Dispose
				// call every branch is skipped, since all fields are already null.
				designerHost.RemoveService(typeof(IElreviaPopupMenuService));
				designerHost = null;
				this.serviceProvider = null;
			}

			if (this.popupMenuService != null)
			{
				this.popupMenuService.Dispose();
				this.popupMenuService = null;
			}

			this.menuCommandService = null;
		}

		#endregion
	}
}
