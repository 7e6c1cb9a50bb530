namespace Elrevia.Together.Actions.Toolbox
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Resources;
    using System.Drawing;

    using Elrevia.Together.OpenAPI3.Actions.ToolBox;
    using static Elrevia.Together.OpenAPI3.Actions.ActionsAccess;
    using Elrevia.Together.OpenAPI3.Actions;

    using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.ServiceProvider;

    using IIdeService = Elrevia.Together.InternalAPI.IDEInterop.IIdeService;

    /// <summary>
    /// Responsible for refreshing, filterring and button pressing handling in the toolbox.
    /// </summary>
    public abstract class ToolboxManager : IToolboxManager
    {
        #region members
        private List<IToolboxPane> m_selectedPanes;
        #endregion

        #region constructors
        /// <summary>
        /// Default constructor must be provided
        /// </summary>
        public ToolboxManager()
        {
        }
        #endregion constructors

        #region public methods
        /// <summary>
        /// Gets or sets the panes selected by the user in the toolbox.
        /// </summary>
        /// <value>A collection of the selected panes.</value>
        public List<IToolboxPane> SelectedPanes {
            get
            {
                return m_selectedPanes;
            }
            set
            {
                this.m_selectedPanes = value;
            }
        }

        /// <summary>
        /// The first of the selected panes; setting it selects that pane alone.
        /// </summary>
        public IToolboxPane SelectedPane
        {
            get { return (m_selectedPanes != null && m_selectedPanes.Count > 0) ? m_selectedPanes[0] : null; }
            set { m_selectedPanes = value == null ? null : new List<IToolboxPane>(new IToolboxPane[] { value }); }
        }

        /// <summary>
        /// The first of the panes the toolbox shows in the context, or null when it shows none.
        /// </summary>
        public IToolboxPane GetToolboxPane(IActionContext context)
        {
            List<IToolboxPane> panes = GetToolboxPanes(context);
            return panes.Count > 0 ? panes[0] : null;
        }

        /// <summary>
        /// Gets the toolbox action that is selected in the toolbox. This is automatically
        /// set by the toolbox implementation and cannot be written by external clients.
        /// </summary>
        /// <value>The selected action as found in the action registry.</value>
        public IAction SelectedAction
        {
            get
            {
                string lastAction = GetLastSelectedToolboxAction();
                return ActionRegistry.GetAction(lastAction);
            }
        }

        /// <summary>
        /// Returns the panes the toolbox should display when the specified context is active
        /// </summary>
        /// <param name="context">The action context.</param>
        /// <returns>The list of toolbox panes.</returns>
        public List<IToolboxPane> GetToolboxPanes(IActionContext context)
        {
            // The registration class and language together form the cache key, so diagrams of the
            // same registration class but different languages get separate pane sets.
            string diagram_id = context.Diagram.getPropertyValue("$registrationClass");
            string language = context.Diagram.getPropertyValue("$language");
            List<IToolboxPane> panes = ToolboxPaneCache.GetInstance().Find(diagram_id, language);
            // On a cache miss the panes are built from scratch, each is stored in the cache and
            // then handed to the implementation-specific populating step; on a hit neither runs
            // again, so later changes to registered actions are not seen for that key.
            if (panes == null)
            {
                panes = GetActionsForPanes(context);
                foreach (IToolboxPane pane in panes)
                {
                    ToolboxPaneCache.GetInstance().Put(diagram_id, language, pane);
                    // updateToolbox runs after the pane is cached, so the cached pane and the
                    // populated pane are the same instance.
                    updateToolbox(pane);
                }
            }
            return panes;
        }

        /// <summary>
        /// Implementation specific populating of a tool box pane.
        /// </summary>
        /// <param name="newPane">toolbox pane.</param>
        protected abstract void updateToolbox(IToolboxPane newPane);

        /// <summary>
        /// The view uses this method to inform the manager that the action was completed.
        /// </summary>
        public void ActionCompleted()
        {
            IIdeService service = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
            service.ToolBox_ActionCompleted();
        }

        /// <summary>
        /// Requests a fresh build of the client toolbox.
        /// </summary>
        public virtual void Refresh()
        {
            IIdeService service = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
            service.ToolBox_Refresh();
        }
        #endregion public methods

        #region private/protected methods
        private string GetLastSelectedToolboxAction()
        {
            IIdeService service = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
            return service.ToolBox_GetSelectedActionID();
        }

        /// <summary>
        /// Retrieves the visible actions for the toolbox in the specified context and groups them per panes.
        /// </summary>
        /// <param name="context">The context in which actions panes should be reevaluated.</param>
        /// <returns>The actions in the newly created panes. Never returns null.</returns>
        private List<IToolboxPane> GetActionsForPanes(IActionContext context)
        {
            Dictionary<string, List<IAction>> group_list = new Dictionary<string, List<IAction>>();
            string contextLanguage = context.Diagram.getPropertyValue("$language");

            IActionSet diagram_actions = ActionRegistry.GetActions(context);
            foreach (IAction action in diagram_actions)
            {
                // The actions name no languages (their diagram metaclasses tell them apart), so each
                // applies to every language.
                StringCollection supportedLanguages = new StringCollection();
                // An action that lists no languages is treated as applying to every language;
                // otherwise the diagram's language must be in its list.
                if ((supportedLanguages.Count == 0) || (supportedLanguages.Contains(contextLanguage)))
                {
                    // Visibility is checked only after the language filter passes.
                    if (ActionRegistry.CheckVisibilityConstraints(action, context))
                    {
                        IActionUIDescriptor descriptor = action.GetUIDescriptor(context);
                        string group_name = descriptor.ActionGroup.Name;
                        List<IAction> v_actions = null;
                        // TryGetValue leaves v_actions null when the group is missing, which
                        // triggers creation of the group's list below.
                        group_list.TryGetValue(group_name, out v_actions);
                        if (v_actions == null)
                        {
                            v_actions = new List<IAction>();
                            group_list[group_name] = v_actions;
                        }
                        // Actions keep the order the registry returned them within each group.
                        v_actions.Add(action);
                    }
                }
            }

            List<IToolboxPane> paneList = new List<IToolboxPane>();
            // Pane order follows the dictionary's key enumeration, which is not guaranteed to
            // match the order groups were first seen.
            foreach (string groupName in group_list.Keys)
            {
                string caption = ToolboxUtil.GetCaption(context, groupName);
                ToolboxPane pane = new ToolboxPane(group_list[groupName], context, caption, contextLanguage);
                paneList.Add(pane);
            }
            // When no action survives the filters the result is an empty list, not null.
            return paneList;
        }
        #endregion private/protected methods
    }

    /// <summary>
    /// A read-only pane: Add and Remove never change its items, and its content is fixed when it is
    /// constructed.
    /// </summary>
    class ToolboxPane : IToolboxPane
    {
        private string m_Diagram;
        private string m_Caption;
        private string m_Language;
        private List<IToolboxItem> m_Items = new List<IToolboxItem>();
        
        /// <summary>
        /// Initializes a new instance of the toolbox pane
        /// </summary>
        public ToolboxPane(List<IAction> actions, IActionContext context, string caption, string lang)
        {
            // The diagram identifier is taken from the context, while the language is passed in by
            // the caller.
            m_Diagram = context.DiagramRegistrationClass;
            m_Caption = caption;
            m_Language = lang;
            InitializeActions(actions, context);
        }

        /// <summary>
        /// Gets the diagram identifer associated with this pane
        /// </summary>
        /// <value>The diagram name.</value>
        public string Diagram 
        {
            get
            {
                return m_Diagram;
            }
        }

        /// <summary>
        /// Gets the caption for this pane
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get
            {
                return m_Caption;
            }
        }

        /// <summary>
        /// Gets the language associated with this pane
        /// </summary>
        /// <value>The language.</value>
        public string Language
        {
            get
            {
                return m_Language;
            }
        }

        /// <summary>
        /// Gets the list ot toolbox items for this pane.
        /// </summary>
        /// <value>The list of items.</value>
        public IToolboxItem[] ToolboxItems
        {
            get 
            {
                // A copy of the item list is returned, so callers cannot alter the pane's items
                // through this array.
                return m_Items.ToArray();
            }
        }

        /// <summary>
        /// Pairs an action with the UI descriptor obtained for the context in which the pane was
        /// built.
        /// </summary>
        public class ActionData : IToolboxItem
        {
            private IAction m_Action;
            private IActionUIDescriptor m_Descriptor;

            /// <summary>
            /// Creates a new instance of the action data
            /// </summary>
            /// <param name="action">The action the data represents.</param>
            /// <param name="descriptor">The action's descriptor.</param>
            public ActionData(IAction action,
                              IActionUIDescriptor descriptor)
            {
                m_Action = action;
                m_Descriptor = descriptor;
            }
            /// <summary>
            /// Gets an image that represents this toolbox item
            /// </summary>
            /// <value>The image or null if no image is assigned.</value>
            public Image Image
            {
                get
                {
                    // The image is requested from the descriptor on every read rather than stored.
                    return m_Descriptor.GetUIResourceImage(ActionUIResource.SmallImage);
                }
            }

            /// <summary>
            /// Gets the action text that should be displayed in this toolbox item
            /// </summary>
            /// <value>The tool tip text or null if none is assigned.</value>
            public string Text
            {
                get
                {
                    return m_Descriptor.GetUIResourceText(ActionUIResource.ButtonText);
                }
            }

            /// <summary>
            /// Controls whether this toolbox item can be invoked or not.
            /// </summary>
            /// <value>True if enabled, false otherwise</value>
            public bool IsEnabled
            {
                get
                {
                    // Actions that are not toolbox actions, and every action while no diagram is
                    // active, count as enabled.
                    bool isEnabled = true;
                    if (this.m_Action is IToolboxAction)
                    {
                        IDiagram diagram = DiagramManagerAccess.Manager.ActiveDiagram;
                        if (diagram != null)
                        {
                            // A new toolbox context is built on each read so that enablement
                            // reflects whichever diagram is active now, not the one the pane was
                            // built for.
                            IActionContext context = ContextCreator.CreateContext(ActionUseArea.InDiagramToolBar);
                            // The diagram reference is cast to Element to read its registration
                            // class; both parameters are added before IsEnabled is asked.
                            ContextCreator.AddContextParameter(context, "$diagramRegistrationClass", ((Element)diagram.DiagramReference).getMetaInfo().TheRegistrationClass);
                            ContextCreator.AddContextParameter(context, "$diagram", diagram.DiagramReference);
                            isEnabled = ((IToolboxAction)m_Action).IsEnabled(context);
                        }
                    }
                    return isEnabled;
                }
            }

            /// <summary>
            /// Returns the action behind this toolbox item.
            /// </summary>
            /// <value>Action</value>
            public IAction Action
            {
                get
                {
                    return this.m_Action;
                }
            }

            /// <summary>
            /// Return the action descriptor that drescribes the UI specification for this action within the toolbox implementation.
            /// </summary>
            public IActionUIDescriptor UIDescriptor
            {
                get
                {
                    return this.m_Descriptor;
                }
            }            
        }

        /// <summary>
        /// Sets the current tooblox pane to display its regular toolbox items.
        /// </summary>
        public void Reset()
        {
            IIdeService service = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
            // This resets the host toolbox to its pointer tool and does not depend on which pane
            // it is called on.
            service.ToolBox_ResetToPointer();
        }

        /// <summary>
        /// Navigates to the input toolbox item.
        /// </summary>
        public void Select(IToolboxItem item)
        {
        }

        /// <summary>
        /// Adds a new item to the toolbox
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <returns>Always false.</returns>
        public bool Add(IToolboxItem item)
        {
            return false;
        }

        /// <summary>
        /// Removes a from the toolbox
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>Always false.</returns>
        public bool Remove(IToolboxItem item)
        {
            return false;
        }

        /// <summary>
        /// Initializes the actions in the toolbox manager.
        /// </summary>
        /// <param name="actions">The list of actions, IAction.</param>
        /// <param name="context">The context in which the actions are initialized.</param>
        private void InitializeActions(List<IAction> actions, IActionContext context)
        {
            foreach (IAction action in actions)
            {
                // Each item stores the descriptor for the context in which the pane is built;
                // later reads of Image and Text use that descriptor.
                ActionData data = new ActionData(action, action.GetUIDescriptor(context));
                m_Items.Add(data);
            }
        }

        /// <summary>
        /// Returns the total item count in this pane
        /// </summary>
        /// <value>The number of items in this toolbox pane.</value>
        public int Count
        {
            get { return m_Items.Count; }
        }
    }
}
