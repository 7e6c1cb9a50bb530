// The web designer's component designer state (Elrevia.Studio.AspDesigner, missing from the
// parts): what System.Web's control designers keep of a component between sessions (by its name),
// and the controller that loads it from and saves it to a file a subclass names. Written from the
// subclasses and callers in this part.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.UI.Design;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>The state of a page's components: a dictionary of values by component name.</summary>
    [Serializable]
    public class ComponentDesignerStateTable
    {
        private Hashtable components = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>A component's state, or null when it has none.</summary>
        public IDictionary this[string componentName]
        {
            get { return (IDictionary)components[componentName]; }
            set { components[componentName] = value; }
        }
    }

    public abstract class BaseComponentDesignerStateService : IComponentDesignerStateService
    {
        private ComponentDesignerStateTable stateTable = new ComponentDesignerStateTable();

        public ComponentDesignerStateTable StateTable
        {
            get { return stateTable; }
            set { stateTable = value; }
        }

        /// <summary>A component's state by its name; null when it has no name or no state.</summary>
        protected IDictionary GetDesignerState(IComponent component)
        {
            if (component == null || component.Site == null || string.IsNullOrEmpty(component.Site.Name))
                return null;
            return stateTable[component.Site.Name];
        }

        /// <summary>A component that has no state yet is given some.</summary>
        protected virtual void SetState(IComponent component, string key, object value)
        {
            IDictionary state = GetDesignerState(component);
            if (state == null && component != null && component.Site != null && !string.IsNullOrEmpty(component.Site.Name))
                stateTable[component.Site.Name] = state = new Hashtable();
            if (state != null)
                state[key] = value;
        }

        object IComponentDesignerStateService.GetState(IComponent component, string key)
        {
            IDictionary state = GetDesignerState(component);
            return state != null ? state[key] : null;
        }

        void IComponentDesignerStateService.SetState(IComponent component, string key, object value)
        {
            SetState(component, key, value);
        }
    }

    /// <summary>Loads and saves the state of a designer host's components in the file a subclass names.</summary>
    public abstract class BaseComponentDesignerStateTableController
    {
        private IDesignerHost host;

        protected BaseComponentDesignerStateTableController(IDesignerHost host)
        {
            this.host = host;
        }

        protected abstract string GetFileName();

        /// <summary>The saved state; null when there is none or it cannot be read.</summary>
        public ComponentDesignerStateTable Load()
        {
            try
            {
                string fileName = GetFileName();
                if (!File.Exists(fileName))
                    return null;
                using (Stream stream = File.OpenRead(fileName))
                    return new BinaryFormatter().Deserialize(stream) as ComponentDesignerStateTable;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Saves the state the host's component designer state service holds.</summary>
        public void Save()
        {
            BaseComponentDesignerStateService service = host.GetService(typeof(IComponentDesignerStateService)) as BaseComponentDesignerStateService;
            if (service == null)
                return;
            using (Stream stream = File.Create(GetFileName()))
                new BinaryFormatter().Serialize(stream, service.StateTable);
        }
    }
}
