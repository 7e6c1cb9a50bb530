/*
 * Provides component change notification for one designer host by keeping one multicast delegate
 * per event and raising it with this service as sender. Subscriptions arrive through the explicit
 * IComponentChangeService event accessors. OnComponentChanging and OnComponentChanged drop their
 * events while the host is loading. The FireComponent methods raise add, remove and rename
 * notifications regardless of loading; the container's Add calls Adding before installing the site
 * and Added after creating the designer.
 */
using Elrevia.ITE;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace Elrevia.Studio.Host
{
	/// <date>5/29/2003</date>
	/// <summary>Provides the component change service for a designer host.</summary>
	internal class ElreviaComponentChangeService : IElreviaComponentChangeService
	{		
		public ElreviaComponentChangeService(IDesignerHost designerHost)
		{
			m_designerHost = designerHost;
		}

		public void Dispose()
		{
			m_designerHost = null;
		}

		/// <summary>
		/// The events are implemented explicitly, so handlers can be attached only through an
		/// IComponentChangeService reference. Each accessor just combines or removes a delegate in
		/// its backing field, with no locking.
		/// </summary>
		event ComponentEventHandler IComponentChangeService.ComponentAdded 
		{
			add { m_compAddedHandler += value; }
			remove { m_compAddedHandler -= value; }
		}

		event ComponentEventHandler IComponentChangeService.ComponentAdding 
		{
			add { m_compAddingHandler += value; }
			remove { m_compAddingHandler -= value; }
		}

		event ComponentChangedEventHandler IComponentChangeService.ComponentChanged 
		{
			add { m_compChangedHandler += value; }
			remove { m_compChangedHandler -= value; }
		}

		event ComponentChangingEventHandler IComponentChangeService.ComponentChanging 
		{
			add { m_compChangingHandler += value; }
			remove { m_compChangingHandler -= value; }
		}

		event ComponentEventHandler IComponentChangeService.ComponentRemoved 
		{
			add { m_compRemovedHandler += value; }
			remove { m_compRemovedHandler -= value; }
		}

		event ComponentEventHandler IComponentChangeService.ComponentRemoving 
		{
			add { m_compRemovingHandler += value; }
			remove { m_compRemovingHandler -= value; }
		}

		event ComponentRenameEventHandler IComponentChangeService.ComponentRename 
		{
			add { m_compRenameHandler += value; }
			remove { m_compRenameHandler -= value; }
		}

		void IComponentChangeService.OnComponentChanging(object component, MemberDescriptor member)
		{
			// While the host reports Loading, property changes are not reported, so listeners see
			// no changing or changed events during load. An event skipped here is not queued or
			// replayed later.
			if (m_designerHost.Loading)  //change event fired during load completion callback. Suppress
				return;

			// The delegate is checked first so that no event arguments are built when nobody
			// listens. The sender passed on is this service, not the component.
			if (m_compChangingHandler != null) {
				ComponentChangingEventArgs thecea = new ComponentChangingEventArgs(component, member);
				m_compChangingHandler(this, thecea);
			}
		}

		void IComponentChangeService.OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			if (m_designerHost.Loading)  //change event fired during load completion callback. Suppress
				return;

			if (m_compChangedHandler != null) {
				ComponentChangedEventArgs eargs = new ComponentChangedEventArgs(component, member, oldValue, newValue);
				m_compChangedHandler(this, eargs);
			}			
		}

		/// <summary>
		/// Unlike the change notifications above, the add, remove and rename notifications ignore
		/// the loading state and reach handlers even during load.
		/// </summary>
		void IElreviaComponentChangeService.FireComponentAdded(IComponent component)
		{
			if (m_compAddedHandler != null) {
				ComponentEventArgs theargs = new ComponentEventArgs(component);
				m_compAddedHandler(this, theargs);
			}
		}

		void IElreviaComponentChangeService.FireComponentAdding(IComponent component)
		{
			if (m_compAddingHandler != null) {
				ComponentEventArgs theargs = new ComponentEventArgs(component);
				m_compAddingHandler(this, theargs);
			}
		}

		void IElreviaComponentChangeService.FireComponentRemoved(IComponent component)
		{
			if (m_compRemovedHandler != null) {
				ComponentEventArgs theargs = new ComponentEventArgs(component);
				m_compRemovedHandler(this, theargs);
			}
		}

		void IElreviaComponentChangeService.FireComponentRemoving(IComponent component)
		{
			if (m_compRemovingHandler != null) {
				ComponentEventArgs theargs = new ComponentEventArgs(component);
				m_compRemovingHandler(this, theargs);
			}
		}

		void IElreviaComponentChangeService.FireComponentRename(object component, string oldName, string newName)
		{
			if (m_compRenameHandler != null) {
				ComponentRenameEventArgs theargs = new ComponentRenameEventArgs(component, oldName, newName);
				m_compRenameHandler(this, theargs);
			}	
		}

		private ComponentEventHandler	m_compAddedHandler;
		private ComponentEventHandler	m_compAddingHandler;
		private ComponentChangedEventHandler	m_compChangedHandler;
		private ComponentChangingEventHandler	m_compChangingHandler;
		private ComponentEventHandler	m_compRemovedHandler;
		private ComponentEventHandler	m_compRemovingHandler;
		private ComponentRenameEventHandler	m_compRenameHandler;
		/// <summary>
		/// Host whose Loading flag gates the change notifications; Dispose clears it.
		/// </summary>
		private IDesignerHost			m_designerHost;
	}
}
