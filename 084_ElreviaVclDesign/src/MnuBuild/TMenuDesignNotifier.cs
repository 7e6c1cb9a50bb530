/*
 * Handles designer notifications, but acts only on item deletion. When the shared Unit.MenuEditor
 * instance is set, it asks that editor to redraw for the designer that reported the deletion.
 * Insertions, modifications, selection changes and designer open and close events are accepted and
 * ignored.
 */
namespace Elrevia.Vcl.Design.MnuBuild
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Design.DesignIntf;

    public class TMenuDesignNotifier : IDesignNotification
    {
        /// <summary>
        /// The redraw is skipped when no editor instance is set. AItem itself is never inspected,
        /// so every deletion triggers the same redraw.
        /// </summary>
        public void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem)
        {
            if (Unit.MenuEditor != null)
            {
                Unit.MenuEditor.FormDesignerRedraw(ADesigner);
            }
        }

        public void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem)
        {
        }

        public void ItemsModified([In] IDesigner ADesigner)
        {
        }

        public void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
        {
        }

        public void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
        {
        }

        public void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
        {
        }
    }
}
