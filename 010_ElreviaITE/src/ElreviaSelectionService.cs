/*
 * Keeps the selected components as an ordered list of ElreviaSelectionItem wrappers and tracks one
 * of them as primary through its Primary flag. SetSelectedComponents is the only mutator. It
 * raises SelectionChanging, replaces, adds to or toggles the list, picks the new primary, then
 * raises SelectionChanged. The query members search the same list and match components by
 * reference.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Elrevia.ITE
{
    /// <summary>
    /// The designer hosts' selection service. Each selected component is held in an
    /// ElreviaSelectionItem; one of them is the primary selection.
    /// </summary>
    public class ElreviaSelectionService : ISelectionService, IDisposable
    {
        private ArrayList items = new ArrayList();
        private ElreviaSelectionItem primary;

        public event EventHandler SelectionChanging;
        public event EventHandler SelectionChanged;

        /// <summary>
        /// The host that creates the service hands itself in; selection needs none of its services.
        /// </summary>
        public ElreviaSelectionService(IServiceProvider provider)
        {
        }

        private ElreviaSelectionItem Find(object component)
        {
            // A linear search by reference equality that returns null when the component is not
            // selected.
            foreach (ElreviaSelectionItem item in items)
                if (item.Component == component)
                    return item;
            return null;
        }

        public object PrimarySelection
        {
            get { return primary != null ? primary.Component : null; }
        }

        public int SelectionCount
        {
            get { return items.Count; }
        }

        public bool GetComponentSelected(object component)
        {
            return Find(component) != null;
        }

        public ICollection GetSelectedComponents()
        {
            // Returns a snapshot array in selection order; later selection changes do not alter
            // it.
            object[] result = new object[items.Count];
            for (int i = 0; i < items.Count; i++)
                result[i] = ((ElreviaSelectionItem)items[i]).Component;
            return result;
        }

        public void SetSelectedComponents(ICollection components)
        {
            SetSelectedComponents(components, SelectionTypes.Replace);
        }

        public void SetSelectedComponents(ICollection components, SelectionTypes selectionType)
        {
            // A null collection counts as empty, so a Replace call with null clears the selection.
            if (components == null)
                components = new object[0];
            if (SelectionChanging != null)
                SelectionChanging(this, EventArgs.Empty);
            // Only the Toggle and Add flags are read; any other combination replaces the
            // selection.
            bool toggle = (selectionType & SelectionTypes.Toggle) != 0;
            bool add = (selectionType & SelectionTypes.Add) != 0;
            if (!toggle && !add)
                items.Clear();
            ElreviaSelectionItem first = null;
            foreach (object component in components)
            {
                ElreviaSelectionItem item = Find(component);
                // Toggling a component that is already selected removes it, and it is not
                // considered for primary.
                if (item != null && toggle)
                {
                    items.Remove(item);
                    continue;
                }
                if (item == null)
                {
                    item = new ElreviaSelectionItem(this, component);
                    items.Add(item);
                }
                // The first component that ends up selected in this call, whether new or already
                // present, becomes the candidate primary.
                if (first == null)
                    first = item;
            }
            // Example: A is primary and B is also selected. Toggling A removes it, first stays
            // null, A's flag is cleared, and B, now items[0], becomes primary. Adding B instead
            // makes B primary and clears A's flag.
            if (primary != null && (first != null || !items.Contains(primary)))
                primary.Primary = false;
            // The preference order is: the first kept component of this call, else the old primary
            // if it is still selected, else the first selected item, else null.
            primary = first != null ? first : (items.Contains(primary) ? primary : (items.Count > 0 ? (ElreviaSelectionItem)items[0] : null));
            if (primary != null)
                primary.Primary = true;
            // Raised even when the call changed nothing.
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Clears the state without raising either event or resetting the items' Primary flags.
            items.Clear();
            primary = null;
        }
    }
}
