/*
 * Shows one diagram action as an item in the IDE tool palette. The item belongs to a pane, and
 * that pane's caption is the item's category. Its id and name come from the action, and its small
 * icon is fetched from the action and then kept. Executing the item builds an action context from
 * the active diagram and applies the action only if the action accepts that context. Visibility
 * combines a local flag with whether the palette reports a class diagram as active.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements.Create;

namespace Elrevia.Studio.Together {
    /// <summary>
    /// Implementation of IElreviaToolItem using the Elrevia Studio API.
    /// </summary>
    internal class ToolboxItem : IElreviaToolItem {

        /// <summary>
      /// Toolbox action.
        /// </summary>
        private IAction m_objAction = null;
        /// <summary>
        /// Help keyword.
        /// </summary>
        private String m_sHelpName = null;
        /// <summary>
        /// Parent pane.
        /// </summary>
        private ToolboxPane m_objPane = null;
        /// <summary>
        /// Action bitmap.
        /// </summary>
        private Bitmap m_oBitmap = null;
        /// <summary>
        /// Visibility state.
        /// </summary>
        private Boolean m_boVisible = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">Action.</param>
        /// <param name="pane">Parent pane.</param>
        public ToolboxItem(IAction action, ToolboxPane pane) {
            m_objAction = action;
            m_objPane = pane;
        }

        /// <summary>
        /// Returns action.
        /// </summary>
        public IAction Action {
            get {
                return m_objAction;
            }
        }

        #region IElreviaToolItem Members

        /// <inheritdoc/>
        string IElreviaToolItem.HelpName {
            get {
                return m_sHelpName;
            }
            set {
                m_sHelpName = value;
            }
        }

        /// <inheritdoc/>
        string IElreviaToolItem.IDString {
            get {
                return m_objAction.Id;
            }
        }

        /// <inheritdoc/>
        string IElreviaToolItem.Name {
            get {
				// The name is the action's UI resource text for the LARGE_IMAGE key. The setter
				// ignores assigned values, so the name always follows the action.
				return m_objAction.GetUIResourceText(ActionUIResource.LARGE_IMAGE);
			}
            set {
            }
        }

        /// <inheritdoc/>
        string IElreviaToolItem.TypeName {
            get { return ""; }
        }

        /// <inheritdoc/>
        string IElreviaToolItem.AssemblyName {
            get { return ""; }
        }

        /// <inheritdoc/>
        string IElreviaToolItem.Category {
            get {
                return m_objPane.Caption;
            }
        }
        /// <inheritdoc/>
        bool IElreviaToolItem.Visible {
            get {
                // Makes sure the tools get hidden when a non-supported
                // designer (diagram) is displayed such as *.csproj.

                IOTAPaletteServices oOtaPaletteService = ((IInteropHostApplication)InteropHostApplication.HostApplication).OTAPaletteServices;
                // The item shows only when its own flag is set, the palette service exists, and
                // the palette holds the "EcoClassDiagramActive" state. Setting Visible to true is
                // not enough on its own.
                return m_boVisible && oOtaPaletteService != null && oOtaPaletteService
                .ContainsPaletteState("EcoClassDiagramActive");
            }
            set {
                m_boVisible = value;
            }
        }

		private IActionContext getActionContext() {
			// With no active diagram there is no context, and Execute then does nothing.
			IDiagram diagram = DiagramManagerAccess.Manager.ActiveDiagram;
			if (diagram != null) {
				ReferenceCollection diagramReference = diagram.DiagramReference;
				Entity diagramEntity = ModelAccess.getInstance().findElement(diagram.RootDiagramNode.EntityId) as Entity; 
				IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.DIAGRAM);
				// The context parameters go in as one table: the diagram's root entity as subject,
				// that entity's metaclass, and the diagram's reference collection.
				System.Collections.Hashtable CONTEXTOBJECTS = new System.Collections.Hashtable();
				CONTEXTOBJECTS["$subject"] = diagramEntity;
				CONTEXTOBJECTS["$subjectmetaclass"] = diagramEntity.getUniqueName().getMetaclass();
				CONTEXTOBJECTS["$diagram"] = diagramReference;
				ActionsAccess.ContextCreator.AddContextParameters(context, CONTEXTOBJECTS);
				return context;
			}
			return null;
		}
		
        /// <inheritdoc/>
        void IElreviaToolItem.Execute() {
			IActionContext context = getActionContext();
            // CanApply is checked before Apply, so an action that rejects the diagram context is
            // skipped rather than run.
            if (context!= null && m_objAction.CanApply(context)) {
            	m_objAction.Apply(context);
            }
        }


        /// <inheritdoc/>
        byte[] IElreviaToolItem.Serialize() {
            return null;
        }

        /// <inheritdoc/>
        bool IElreviaToolItem.DrawSmallBitmap(IntPtr hdc) {
            if (m_oBitmap == null) {
				// The bitmap is loaded once and kept. If the action has no image, or the image is
				// not a Bitmap, the lookup is repeated on every draw.
				m_oBitmap = m_objAction.GetUIResourceImage(ActionUIResource.SMALL_IMAGE) as Bitmap;
            }
			if (m_oBitmap != null) {
				System.Drawing.Graphics gr = Graphics.FromHdc(hdc);
				// The image is drawn at the top-left of the device context. The method returns
				// true even when nothing was drawn.
				gr.DrawImage(m_oBitmap,0,0);
			}
            return true;
        }

        /// <inheritdoc/>
        bool IElreviaToolItem.DrawLargeBitmap(IntPtr hdc) {
            return false;
        }

        /// <inheritdoc/>
        bool IElreviaToolItem.SetCursor() {
            return false;
        }

        #endregion
    }
}
