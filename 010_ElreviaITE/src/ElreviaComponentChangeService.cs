/*
 * Carries the designer's component notifications. Subscribers attach through the explicitly
 * implemented IComponentChangeService events, which are stored in private delegate fields.
 * Designers raise change notifications through OnComponentChanging and OnComponentChanged; add,
 * remove and rename notifications are raised through the Fire methods of
 * IElreviaComponentChangeService. Change notifications are dropped while the designer host reports
 * Loading, so loading a document is not reported as edits. Add, remove and rename notifications
 * are raised regardless of loading.
 */
namespace Elrevia.ITE
{
    using System.ComponentModel;
    using System.ComponentModel.Design;

    public class ElreviaComponentChangeService : IElreviaComponentChangeService, IComponentChangeService
    {

        /// <summary>
        /// Each event has its own backing delegate. Null means no subscriber, and the matching
        /// raise method then does nothing.
        /// </summary>
        private ComponentEventHandler _onComponentAdded = null;
        private ComponentEventHandler _onComponentAdding = null;
        private ComponentChangedEventHandler _onComponentChanged = null;
        private ComponentChangingEventHandler _onComponentChanging = null;
        private ComponentEventHandler _onComponentRemoved =null;
        private ComponentEventHandler _onComponentRemoving = null;
        private ComponentRenameEventHandler _onComponentRenamed = null;
        /// <summary>
        /// Read only for its Loading flag on every change notification, so it must be set for those
        /// calls to succeed.
        /// </summary>
        private IDesignerHost _host = null;

        public ElreviaComponentChangeService(IDesignerHost designerHost)
        {
            _host = designerHost;
        }

        /// <summary>
        /// The events are implemented explicitly, so they can be reached only through an
        /// IComponentChangeService reference, not through the class type.
        /// </summary>
        event ComponentEventHandler IComponentChangeService.ComponentAdded
        {
            add
            {
                _onComponentAdded += value;
            }
            remove
            {
                _onComponentAdded -= value;
            }
        }

        event ComponentEventHandler IComponentChangeService.ComponentAdding
        {
            add
            {
                _onComponentAdding += value;
            }
            remove
            {
                _onComponentAdding -= value;
            }
        }

        event ComponentChangedEventHandler IComponentChangeService.ComponentChanged
        {
            add
            {
                _onComponentChanged += value;
            }
            remove
            {
                _onComponentChanged -= value;
            }
        }

        event ComponentChangingEventHandler IComponentChangeService.ComponentChanging
        {
            add
            {
                _onComponentChanging += value;
            }
            remove
            {
                _onComponentChanging -= value;
            }
        }

        event ComponentEventHandler IComponentChangeService.ComponentRemoved
        {
            add
            {
                _onComponentRemoved += value;
            }
            remove
            {
                _onComponentRemoved -= value;
            }
        }

        event ComponentEventHandler IComponentChangeService.ComponentRemoving
        {
            add
            {
                _onComponentRemoving += value;
            }
            remove
            {
                _onComponentRemoving -= value;
            }
        }

        event ComponentRenameEventHandler IComponentChangeService.ComponentRename
        {
            add
            {
                _onComponentRenamed += value;
            }
            remove
            {
                _onComponentRenamed -= value;
            }
        }

        void IComponentChangeService.OnComponentChanging(object component, MemberDescriptor member)
        {
            // Returning before the null check means no ComponentChanging listener hears anything
            // during load, even when subscribers exist.
            if (_host.Loading)
                return;
            if (_onComponentChanging != null)
            {
                ComponentChangingEventArgs ea = new ComponentChangingEventArgs(component, member);
                _onComponentChanging(this, ea);
            }
        }

        void IComponentChangeService.OnComponentChanged(object component, MemberDescriptor member,
                                              object oldValue, object newValue)
        {
            // This is the same Loading guard as in OnComponentChanging, so changing and changed
            // notifications are suppressed together and listeners never see one without the other.
            if (_host.Loading)
                return;
            if (_onComponentChanged != null)
            {
                ComponentChangedEventArgs ea = new ComponentChangedEventArgs(component, member, oldValue, newValue);
                _onComponentChanged(this, ea);
            }
        }

        /// <summary>
        /// No Loading check here, unlike the change notifications, so components added while the
        /// document loads are still reported.
        /// </summary>
        void IElreviaComponentChangeService.FireComponentAdded(IComponent component)
        {
            if (_onComponentAdded != null)
            {
                ComponentEventArgs ea = new ComponentEventArgs(component);
                _onComponentAdded(this, ea);
            }
        }

        void IElreviaComponentChangeService.FireComponentAdding(IComponent component)
        {
            if (_onComponentAdding != null)
            {
                ComponentEventArgs ea = new ComponentEventArgs(component);
                _onComponentAdding(this, ea);
            }
        }

        void IElreviaComponentChangeService.FireComponentRemoved(IComponent component)
        {
            if (_onComponentRemoved != null)
            {
                ComponentEventArgs ea = new ComponentEventArgs(component);
                _onComponentRemoved(this, ea);
            }
        }

        void IElreviaComponentChangeService.FireComponentRemoving(IComponent component)
        {
            if (_onComponentRemoving != null)
            {
                ComponentEventArgs ea = new ComponentEventArgs(component);
                _onComponentRemoving(this, ea);
            }
        }

        /// <summary>
        /// The component is typed as object to match ComponentRenameEventArgs, and both names are
        /// passed through unchanged.
        /// </summary>
        void IElreviaComponentChangeService.FireComponentRename(object component, string oldName, string newName)
        {
            if (_onComponentRenamed != null)
            {
                ComponentRenameEventArgs ea = new ComponentRenameEventArgs(component, oldName, newName);
                _onComponentRenamed(this, ea);
            }
        }
    }
}
