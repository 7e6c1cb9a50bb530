/*
 * Keeps per-component designer state for a designer host. The constructor loads a saved state
 * table through the table controller, or starts an empty table when nothing loads. SetState writes
 * values into the dictionary the base class returns for a component.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using Elrevia.Studio.AspDesigner;


namespace Elrevia.Studio.AspInterop
{
    internal class ComponentDesignerStateService : BaseComponentDesignerStateService
	{
		public ComponentDesignerStateService(IDesignerHost designerHost) :
			base()
		{
            ComponentDesignerStateTableController stateTableController = new ComponentDesignerStateTableController(designerHost);
            ComponentDesignerStateTable stateTable = stateTableController.Load();
            if (stateTable == null)
            {
                stateTable = new ComponentDesignerStateTable();
            }
            this.StateTable = stateTable;
		}

        protected override void SetState(System.ComponentModel.IComponent component, string key, object value)
		{
			IDictionary stateDictionary = GetDesignerState(component);
			// When GetDesignerState gives null, the value is dropped without an error.
			if (stateDictionary != null)
			{
				stateDictionary[key] = value;
			}
		}
    }
}
