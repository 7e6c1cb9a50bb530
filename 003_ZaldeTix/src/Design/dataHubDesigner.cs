/*
 * Design-time designer for a component that, when initialized, obtains the host's component-change
 * service, detaches and then reattaches its handlers for the change, add, remove and rename
 * events. The four handlers return without acting, so the subscriptions have no visible effect.
 */
namespace ZaldeTix.Design {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;

	public class DataHubDesigner : ComponentDesigner {

		/// <summary>
		/// Change service shared by Unhook and Rebroadcast; null when GetService finds none, in
		/// which case neither touches any events.
		/// </summary>
		IComponentChangeService componentChanged;

		public DataHubDesigner() : base() {
		}

		public override void Initialize(IComponent component) {
			// Must run first: it records the component, and GetService resolves services through
			// that component's site.
			base.Initialize(component);
			// Detaching before attaching keeps a repeated Initialize call from subscribing each
			// handler twice; removing a handler that was never added does nothing.
			Unhook();
			componentChanged = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			Rebroadcast();
		}

		public override void DoDefaultAction() {
		}

		private void _OnResolveService(object sender, EventArgs e)
			{
			}

		private void Unhook()
		{
			componentChanged = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (componentChanged != null)
			{
				componentChanged.ComponentChanged -= new ComponentChangedEventHandler(_OnComponentChanged);
				componentChanged.ComponentAdded -= new ComponentEventHandler(_OnComponentAdded);
				componentChanged.ComponentRemoved -= new ComponentEventHandler(_OnComponentRemoved);
				componentChanged.ComponentRename -= new ComponentRenameEventHandler(_OnComponentRenamed);
			}
		}

		private void Rebroadcast()
		{
			if (componentChanged != null)
			{
				componentChanged.ComponentChanged += new ComponentChangedEventHandler(_OnComponentChanged);
				componentChanged.ComponentAdded += new ComponentEventHandler(_OnComponentAdded);
				componentChanged.ComponentRemoved += new ComponentEventHandler(_OnComponentRemoved);
				componentChanged.ComponentRename += new ComponentRenameEventHandler(_OnComponentRenamed);
			}
		}

		private void _OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			return;
		}

		private void _OnComponentAdded(object sender, ComponentEventArgs e)
		{
			return;
		}

		private void _OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			return;
		}

		private void _OnComponentRenamed(object sender, ComponentRenameEventArgs e)
		{
			return;
		}

	}
}
