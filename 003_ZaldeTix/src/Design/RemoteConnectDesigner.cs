/*
 * Adds design-time behaviour for RemoteConnection components. On initialization it subscribes to
 * the host's component change service. Whenever a RemoteConnection is added to the design surface,
 * it copies the component's site name into ChannelName. Initialize unsubscribes first and then
 * subscribes, so calling it more than once leaves a single set of handlers. The change, remove and
 * rename handlers are attached but do nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Remoting;
using System.Windows.Forms;
using ZaldeTix.Common;
using ZaldeTix.Remoting;

namespace ZaldeTix.Design {
	/// <summary>
	/// Provides methods to interract with a RemoteConnection when on design time.
	/// </summary>
	public class RemoteConnectDesigner : ComponentDesigner {
		private IComponentChangeService changeService;
		
		// Class Constructor
		public RemoteConnectDesigner() {
		}

		public override void Initialize(IComponent component) {
			base.Initialize(component);
			// Removes any handlers left from an earlier Initialize before attaching new ones.
			// Removing a delegate that was never added has no effect, so this also works on the
			// first call.
			detachEvents();
			changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			attachEvents();
		}

		public override void DoDefaultAction() {
		}

		private void onComponentChangedEvent(Object sender, EventArgs e) {
		}

		private void detachEvents() {
			changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (changeService != null) {
				changeService.ComponentChanged -= new ComponentChangedEventHandler(this.componentChangedEvent);
				changeService.ComponentAdded -= new ComponentEventHandler(this.componentAddedEvent);
				changeService.ComponentRemoved -= new ComponentEventHandler(this.componentRemovedEvent);
				changeService.ComponentRename -= new ComponentRenameEventHandler(this.componentRenamedEvent);
			}
		}

		private void attachEvents() {
			if (changeService != null) {
				changeService.ComponentChanged += new ComponentChangedEventHandler(this.componentChangedEvent);
				changeService.ComponentAdded += new ComponentEventHandler(this.componentAddedEvent);
				changeService.ComponentRemoved += new ComponentEventHandler(this.componentRemovedEvent);
				changeService.ComponentRename += new ComponentRenameEventHandler(this.componentRenamedEvent);
			}
		}
		
		private void componentChangedEvent(object sender, ComponentChangedEventArgs e) {
		}
		
		private void componentAddedEvent(object sender, ComponentEventArgs e) {
			// The added component is matched by type, not against this designer's own component.
			// Every RemoteConnectDesigner on the surface therefore applies this to each new
			// RemoteConnection. Components without a site are skipped because the name comes from
			// the site.
			if  ( (e.Component != null) && (e.Component.Site != null) && (e.Component is RemoteConnection) )
			((RemoteConnection)(object) e.Component).ChannelName = e.Component.Site.Name;
		}
		
		private void componentRemovedEvent(object sender, ComponentEventArgs e) {
		}
		
		private void componentRenamedEvent(object sender, ComponentRenameEventArgs e) {
		}
	}
}
