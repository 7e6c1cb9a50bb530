/*
 * Supplies the diagram view's right-click menu and refills it each time it opens. Its items come
 * from the actions system, using a context that names the diagram and the point last clicked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Drawing;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Diagram.Core {

    internal class DiagramContextMenu {
        // Constructors
        public DiagramContextMenu(DiagramView view) {
            contextMenu = new ContextMenu();
            contextMenu.Popup += new System.EventHandler(OnPopup);
            diagramView = view;
        }

        // Accessors
        public ContextMenu Menu {
            get { return contextMenu; }
        }

        // Methods
        private void OnPopup(object o, System.EventArgs e) {
            try {               
                // Items from the previous opening are removed first; if any later step throws, the
                // menu is left empty.
                contextMenu.MenuItems.Clear();
                
                // create a new DiagramViewContext
                IActionContext actContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu);
                System.Drawing.Point clickPoint = diagramView.LastClick;
                Hashtable contextParameters = new Hashtable();
                contextParameters["$diagram"] = diagramView.Diagram.DiagramReference;
                // A zero-size rectangle at the click point tells actions where the menu was
                // opened.
                contextParameters["$bounds"] = new System.Drawing.Rectangle(clickPoint, System.Drawing.Size.Empty);

                ActionsAccess.ContextCreator.AddContextParameters(actContext, contextParameters);
                ActionsUtil.BuildMenu(contextMenu as Menu, actContext);
            } catch (Exception ex) {
                // The exception is traced and not rethrown, so a failed build never breaks the
                // menu popup.
                DebugMonitor.TraceException(this, ex);
            }
        }

        // Fields
        private ContextMenu contextMenu;
        private DiagramView diagramView;
    }
}
