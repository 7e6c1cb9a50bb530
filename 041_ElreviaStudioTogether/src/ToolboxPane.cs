using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Studio.Interop;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using System.Collections;

namespace Elrevia.Studio.Together {
    /// <summary>
    /// Implementation of IToolboxPane using the Elrevia Studio API.
    /// </summary>
    internal class ToolboxPane : IToolboxPane {

  /// <summary>
        /// Diagram's fully qualified name.
        /// </summary>
        private String m_sDiagram = null;
        /// <summary>
        /// Caption.
        /// </summary>
        private String m_sCaption = null;
        /// <summary>
        /// Actions.
        /// </summary>
        private IActionSet m_objActions = null;
        /// <summary>
        /// Registered tools.
        /// </summary>
        private ArrayList m_objTools = null;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="actions">Toolbox actions.</param>
        /// <param name="diagram">Diagram type.</param>
        /// <param name="caption">Caption.</param>
        public ToolboxPane(IActionSet actions, String diagram, String caption) {
            m_sDiagram = diagram;
            m_sCaption = caption;
            m_objActions = actions;
            // Initialize reads the actions field, so it must run after the fields are assigned.
            Initialize();
        }

        /// <summary>
        /// Returns diagram's full name.
        /// </summary>
        public String Diagram {
            get {
                return m_sDiagram;
            }
        }

        /// <summary>
        /// Returns toolbox caption.
        /// </summary>
        public String Caption {
            get {
                return m_sCaption;
            }
        }

        /// <summary>
        /// Returns the actions in the toolbox.
        /// </summary>
        public IActionSet Actions {
            get {
                return m_objActions;
            }
        }

        /// <summary>
        /// Returns a selected action.
        /// </summary>
        public IAction Current {
            get {
				IElreviaPaletteServices paletteServices = 
					ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
					as IElreviaPaletteServices;
				if (paletteServices != null) {
					// Only selections that are this plug-in's tool items yield an action; other
					// palette items give null.
					ToolboxItem item = paletteServices.CurrentSelection as ToolboxItem;
					if (item != null) {
						return item.Action;
					}
				}
                return null;
            }
        }

        /// <summary>
        /// Sets a selected action.
        /// </summary>
        public void Select(IAction objAction) {
        }

        /// <summary>
        /// Resets a selected action.
        /// </summary>
        public void Reset(){
			IElreviaPaletteServices paletteServices = 
				ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
				as IElreviaPaletteServices;
			if (paletteServices != null) {
				// Passing null marks no item as used, clearing the current palette tool.
				paletteServices.ItemUsed(null);
			}
        }

        /// <summary>
        /// Add an action.
        /// </summary>
        public bool Add(IAction objAction) {
            // Actions are fixed at construction; adding and removing are not supported.
            return false;;
        }

        /// <summary>
        /// Remove an action.
        /// </summary>
        public bool Remove(IAction objAction) {
            return false;;
        }

        /// <summary>
        /// Returns number of tools.
        /// </summary>
        public int Count {
            get {
                // Counts the tool items built at construction, one per action.
                return m_objTools.Count;
            }
        }

        /// <summary>
        /// Equals()
        /// </summary>
        public override bool Equals(object other) {
            ToolboxPane pane = other as ToolboxPane;
            // Panes are equal when their diagram names match, regardless of caption or actions,
            // consistent with GetHashCode below.
            return pane != null && pane.Diagram == Diagram;
        }

        /// <summary>
        /// Return hash code.
        /// </summary>
        public override int GetHashCode() {
            if (Diagram != null) {
                return Diagram.GetHashCode();
            }
            return 0;
        }


        /// <summary>
        /// Initialization.
        /// </summary>
        private void Initialize() {
			IElreviaPaletteServices paletteServices = 
				ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
				as IElreviaPaletteServices;
            // The list is created even when no palette service exists, so Count stays usable.
            m_objTools = new ArrayList();
            if (paletteServices != null) {
                // Additions are batched between BeginUpdate and EndUpdate; the finally block
                // ensures EndUpdate runs even if an action throws.
                paletteServices.BeginUpdate();
            }
            try {
                for (int i = 0; i < m_objActions.Count; i++) {
					ToolboxItem ti = new ToolboxItem(m_objActions[i], this);
                    m_objTools.Add(ti);
                    if (paletteServices != null) {
                        paletteServices.ItemAdded(ti);
                    }
                }                   
            } finally {
                if (paletteServices != null) {
                    paletteServices.EndUpdate();
                }
            }
        }
    }
}
