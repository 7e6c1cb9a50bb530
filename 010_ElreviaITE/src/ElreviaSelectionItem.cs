/*
 * Holds one component in a selection along with the selection service it belongs to and whether it
 * is the primary item. Setting Primary to a new value raises PrimaryChanged. Dispose first calls
 * the service's SetSelectedComponents with null when the item is primary and a service is set,
 * then raises Disposed and drops those handlers.
 */
using System;
using System.ComponentModel.Design;

namespace Elrevia.ITE
{
    /// <summary>
    /// Provides contextual information about a component in the selection.
    /// </summary>
    internal class ElreviaSelectionItem
    {
        private object component;
        private ElreviaSelectionService selectionMgr;
        private bool primary;
        private EventHandler disposed;
        private EventHandler primaryChanged;

        /// <summary>
        /// Initializes a new instance of the SelectionItem class.
        /// </summary>
        internal ElreviaSelectionItem(ElreviaSelectionService selectionMgr, object component)
        {
            this.component = component;
            this.selectionMgr = selectionMgr;
        }

        internal object Component
        {
            get
            {
                return component;
            }
        }

        internal virtual bool Primary
        {
            get
            {
                return primary;
            }
            set
            {
                // Handlers fire only on a real change, so setting Primary to true twice raises
                // PrimaryChanged once.
                if (primary != value)
                {
                    primary = value;
                    if (primaryChanged != null)
                    {
                        primaryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal event EventHandler Disposed
        {
            add
            {
                // Handlers are kept in an explicit field so Dispose can invoke them and then clear
                // them.
                disposed = (EventHandler)Delegate.Combine(disposed, value);
            }
            remove
            {
                disposed = (EventHandler)Delegate.Remove(disposed, value);
            }
        }

        internal event EventHandler PrimaryChanged
        {
            add
            {
                primaryChanged = (EventHandler)Delegate.Combine(primaryChanged, value);
            }
            remove
            {
                primaryChanged = (EventHandler)Delegate.Remove(primaryChanged, value);
            }
        }

        internal virtual void Dispose()
        {
            // Only a primary item touches the selection service, and a null service is skipped.
            if (primary && selectionMgr != null)
            {
                selectionMgr.SetSelectedComponents(null);
            }

            if (disposed != null)
            {
                disposed(this, EventArgs.Empty);
                // Clearing the handlers means a second Dispose call raises no Disposed event. If
                // the item is still primary, the service call in the first step runs again.
                disposed = null;
            }
        }

    }
}
