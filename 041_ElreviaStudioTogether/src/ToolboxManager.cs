/*
 * Keeps the toolbox panes registered for each diagram kind and links them to the IDE palette. Each
 * pane is stored in a list for indexed access and in two tables, one keyed by its diagram name and
 * one by its caption. Only the diagram key decides whether a pane is already registered. Changing
 * the selected pane notifies the palette service, and any change of active designer clears the
 * selection.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Actions;
using System.Collections;
using Elrevia.Studio.Interop;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Together {
	/// <summary>
	/// Implementation of IToolboxManager using the Elrevia Studio API.
	/// </summary>
	internal class ToolboxManager : IToolboxManager {

		/// <summary>
		/// Selected pane.
		/// </summary>
        private IToolboxPane m_objSelectedPane = null;
		/// <summary>
		/// Client data for each palette panes.
		/// </summary>
        private ArrayList m_objPaneData = new ArrayList();
		/// <summary>
		/// Panes indexed by ClientData.
		/// </summary>
        private Hashtable m_objPaneByClientData = new Hashtable();
		/// <summary>
		/// Panes indexed by caption.
		/// </summary>
        private Hashtable m_objPaneByCaption = new Hashtable();


		/// <summary>
		/// Constructor.
		/// </summary>
		public ToolboxManager() {
			// Subscribing at construction means every later change of active designer resets
			// SelectedPane to null.
			IDesignerEventService designerEventService = 
					ElreviaIDE.GetService(typeof(IDesignerEventService))
					as IDesignerEventService;
			if (designerEventService != null) {
				designerEventService.ActiveDesignerChanged += 
						 new ActiveDesignerEventHandler(OnActiveDesignerChanged);
			}
		}


        /// <inheritdoc/>
        public IToolboxPane SelectedPane {
            get {
                return m_objSelectedPane;
            }
            set {
                // Assigning the same pane again does nothing. A non-null pane first deactivates
                // the host's current designer, and then the palette service is told it was
                // modified.
                if (value != m_objSelectedPane) {
                    if (value != null) {
                        ((IInteropHostApplication) InteropHostApplication.HostApplication)
                            .DesignerDeactivated();
                    }
                    m_objSelectedPane = value;
                    IElreviaPaletteServices paletteServices = 
						ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
						as IElreviaPaletteServices;
                    if (paletteServices != null) {
                        paletteServices.Modified();
                    }
                }
            }
        }

		/// <inheritdoc/>
		public IAction SelectedAction {
			get {
				IElreviaPaletteServices paletteServices = 
						ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
						as IElreviaPaletteServices;
				if (paletteServices != null) {
						ToolboxItem item = paletteServices.CurrentSelection as ToolboxItem;
						if (item != null) {
							 return item.Action;
						}
					}
				return null;
			}
		}

		/// <inheritdoc/>
		public IToolboxPane CreatePane(IActionSet actions, String diagram, String caption) {
			return new ToolboxPane(actions, diagram, caption);
		}

		/// <inheritdoc/>
		public bool AddPane(IToolboxPane objPane) {
			bool ret = false;

			// A pane whose diagram key is already registered counts as a replacement: the pane
			// FindPane returns for that diagram is removed from all three stores before the new
			// one is added. AddPane always returns true.
			if (HasPane(objPane)) {
				IToolboxPane oldPane = FindPane(objPane.Diagram);
				RemovePane(oldPane);
			}
			m_objPaneData.Add(objPane);
			// The Hashtable indexers overwrite existing entries instead of throwing. So a second
			// pane with the same caption but a different diagram takes over the caption entry,
			// while both panes stay in the list.
			m_objPaneByClientData[objPane.Diagram] = objPane;
			m_objPaneByCaption[objPane.Caption] = objPane;
			ret= true;
			
			return ret;
		}

		/// <inheritdoc/>
		public bool RemovePane(IToolboxPane objPane) {
			bool ret = false;
			if (HasPane(objPane)) {
				m_objPaneData.Remove(objPane);
				m_objPaneByClientData.Remove(objPane.Diagram);
				m_objPaneByCaption.Remove(objPane.Caption);
				ret= true;
			}	
			return ret;
		}

		/// <inheritdoc/>
		public bool HasPane(IToolboxPane objPane) {
			// Presence is decided only by the diagram key, so a different pane object with the
			// same diagram counts as present.
			return m_objPaneByClientData.ContainsKey(objPane.Diagram);
		}

		/// <inheritdoc/>
		public IToolboxPane FindPane(String sDiagram) {
			// Requests for "Class Diagram" are served by the pane registered as "Package Diagram".
			// An unknown name returns null, because the Hashtable indexer returns null for a
			// missing key.
			if ("Class Diagram".Equals(sDiagram)) {
				sDiagram = "Package Diagram";
			}
			return m_objPaneByClientData[sDiagram] as IToolboxPane;
		}

		/// <inheritdoc/>
		public int Count {
			get {
				return m_objPaneData.Count;
			}
		}
		
		/// <inheritdoc/>
		public ToolboxPane this[int nIndex] {
			get {
				return m_objPaneData[nIndex] as ToolboxPane;
			}
		}

		/// <inheritdoc/>
		public ToolboxPane GetPaneByCaption(String sCaption) {
			return m_objPaneByCaption[sCaption] as ToolboxPane;
		}

		/// <inheritdoc/>
		public void ActionCompleted() {
			if (SelectedPane != null) {
				// Finishing an action resets the selected pane, which clears the palette's used
				// item.
				SelectedPane.Reset();
			}
		}

		/// <inheritdoc/>
		void IToolboxManager.Refresh() {
			IElreviaPaletteServices paletteServices = 
					ElreviaIDE.GetService(typeof(IElreviaPaletteServices))
					as IElreviaPaletteServices;
			if (paletteServices != null) {
				paletteServices.Modified();
			}
		}

		/// <summary>
		/// Handler for ActiveDesignerChanged event.
		/// </summary>
		private void OnActiveDesignerChanged(object sender, ActiveDesignerEventArgs e) {
			SelectedPane = null;
		}
	}
}
