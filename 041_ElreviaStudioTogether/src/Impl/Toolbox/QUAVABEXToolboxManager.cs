/*
 * Rebuilds the IDE palette when a new toolbox pane is shown by wrapping each of the pane's items
 * in a new QUAVABEXToolboxItem and passing it to the palette service. The additions are bracketed
 * by BeginUpdate and EndUpdate. Without the palette service the wrappers are still built but
 * handed to nothing.
 */
using Elrevia.Together.Actions.Toolbox;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Toolbox
{
    public class QUAVABEXToolboxManager : ToolboxManager
    {
        protected override void updateToolbox(Elrevia.Together.OpenAPI3.Actions.ToolBox.IToolboxPane newPane) {

           IElreviaPaletteServices p = ElreviaIDE.GetService(typeof(IElreviaPaletteServices)) as IElreviaPaletteServices;

           if(p != null){
               p.BeginUpdate();
           }

           Elrevia.Together.OpenAPI3.Actions.ToolBox.IToolboxItem[] items = newPane.ToolboxItems;
           IElreviaToolItem toolItem;
            foreach (Elrevia.Together.OpenAPI3.Actions.ToolBox.IToolboxItem toolboxItem in items) {
                // A fresh wrapper is made for every item on each update, bound to this pane.
                toolItem = new QUAVABEXToolboxItem(toolboxItem, newPane);
                if (p != null) {
                    p.ItemAdded(toolItem);
                }
            }
            if (p != null) {
                p.EndUpdate();
            }
        }
    }
}
