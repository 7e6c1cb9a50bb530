/*
 * Registers the State Diagram's actions with the shared action framework. The constructor passes
 * "State Diagram" and a caller-supplied group to the base provider, then runs three loaders in a
 * fixed order: the action group, then the concrete actions, then the action infos. Each creation
 * method fills an ActionUIDescriptor (menu group id, priority, resource captions and images read
 * through ResProvider) and wraps it in an ActionInitializer with an action id, a kind, use areas,
 * diagram names and subject types. It then hands that initializer to a concrete action class along
 * with the element type name to create. The static string arrays at the end list, for each shared
 * command such as cut, delete or layout, the element type names it applies to on this diagram.
 */
using System;
using System.Text;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.Diagram.Basics.Actions;

using System.Drawing;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.InternalAPI.License;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Actions
{
    /// <summary>
    /// Holds no instance state of its own; everything it builds is handed to the base class through
    /// AddActionGroup, AddAction, AddActionInfo and RegisterAlignmentActions.
    /// </summary>
    class StateChartDiagramActionsExtensionProvider : BaseActionExtensionProvider
    {
        /// <summary>
        /// The first base argument is the diagram type name that every Diagrams and Subjects entry
        /// below refers to. The group argument is passed straight through.
        /// </summary>
        public StateChartDiagramActionsExtensionProvider(String group)
            : base("State Diagram", group)
        {
            // The group is added before any action, because the in-package actions name
            // "$diagram.state.elements" as their menu group. Action infos come last and read the
            // static type arrays, which C# initializes before any instance constructor runs, so
            // they are never null here.
            this.loadActionGroups();
            this.loadActions();
            this.loadActionInfos();
        }

        private void loadActionGroups()
        {
            // Declares the "$diagram.state.elements" group used by the three in-package creation
            // actions. Its caption is read from the resource key menu_text_diagram.state.elements,
            // and the last argument names the existing "$diagram.elements" group id.
            base.AddActionGroup(new ActionGroup("$diagram.state.elements", 60, true, base.ResProvider.GetString("menu_text_diagram.state.elements"), "$diagram.elements"));            
        }
        
        private void loadActions()
        {
            // The licence check gates only the five in-package actions. When the State Diagram is
            // not licensed, those entries are simply never registered, and no error is raised.
            if (LicenseManagerAccess.LicenseManager.IsDiagramAllowed("State Diagram"))
            {
                base.AddAction(createStateInPackageAction());
                base.AddAction(createStartStateInPackageAction());
                base.AddAction(createEndStateInPackageAction());
                base.AddAction(createHorizontalSynchronizationBarInPackageAction());
                base.AddAction(createVerticalSynchronizationBarInPackageAction());
            }

            // Every action from here on is added whether or not the diagram is licensed. That
            // covers the toolbox buttons, the context-menu actions, the new-diagram entry and the
            // transition link.
            base.AddAction(createStateToolboxAction());
            base.AddAction(createStartStateToolboxAction());
            base.AddAction(createEndStateToolboxAction());
            base.AddAction(createHorizontalSynchronizationBarToolboxAction());
            base.AddAction(createVerticalSynchronizationBarToolboxAction());
            // The context-menu actions use the "$diagram.basic.create_new" group with priorities
            // 930 to 970 in steps of 5 (an empty slot at 960). The toolbox buttons use "$create"
            // with 10 to 45.
            base.AddAction(createStateAction());
            base.AddAction(createStartStateAction());
            base.AddAction(createEndStateAction());
            base.AddAction(createHistoryStateAction());
            base.AddAction(createHoprizontalSynchronizationBarAction());
            base.AddAction(createVerticalSynchronizationBarAction());
            base.AddAction(createInternalTransitionAction());
            base.AddAction(createDeferredEventAction());
            // createDiagramAction is the only action here with the InNewDiagramDialog use area. It
            // is what lets a new State Diagram be created from a namespace or a project.
            base.AddAction(createDiagramAction());            
            base.AddAction(createTransitionLinkAction());
        }

        private void loadActionInfos()
        {
            // The cut, copy, paste and delete infos take their element type lists from the static
            // arrays below; the third argument is null for each of them.
            base.AddActionInfo(new ActionInfo("$cut", elementsCutTypes, null));
            base.AddActionInfo(new ActionInfo("$copy", elementsCopyTypes, null));
            base.AddActionInfo(new ActionInfo("$paste", elementsPasteTypes, null));  
            base.AddActionInfo(new ActionInfo("$delete", elementsDeleteTypes, null));
            base.AddActionInfo(new ActionInfo("$delete_from_view", elementsDeleteFromViewTypes, null));
            base.AddActionInfo(new ActionInfo("$add_newitem", newItemTypes, null));            
            // These infos use the single-string constructor, which binds the command to just the
            // one named type, here the diagram itself.
            base.AddActionInfo(new ActionInfo("$paste_shortcut", "State Diagram"));
            // Note creation is bound with "State Diagram" in both array positions. The note link
            // that follows passes null first and the diagram name second.
            base.AddActionInfo(new ActionInfo("$create_note", new String[]{"State Diagram"}, new String[]{"State Diagram"}));
            base.AddActionInfo(new ActionInfo("$create_note_link", null, new String[]{"State Diagram"}));
            // Notes and new objects are enabled for "State" as well as for the diagram, so they
            // can also be created when a state is the subject.
            base.AddActionInfo(new ActionInfo("$create_note", "State"));
            base.AddActionInfo(new ActionInfo("$create_object", "State Diagram"));
            base.AddActionInfo(new ActionInfo("$create_object", "State")); 
            // The add-as-shortcut and navigate-to-element infos share one array,
            // addAsShortcutTypes. That array is itself the same instance as
            // elementsDeleteFromViewTypes, so editing it changes all three commands.
            base.AddActionInfo(new ActionInfo("$add_as_shortcut", addAsShortcutTypes, null));
            base.AddActionInfo(new ActionInfo("$navigate_to_element", addAsShortcutTypes, null));
            base.AddActionInfo(new ActionInfo("$open_diagram", elementsOpenDiagramsTypes, null));
            base.AddActionInfo(new ActionInfo("$show_elements_on_diagram", elementsShowElementsOnDiagramTypes, null));
            base.AddActionInfo(new ActionInfo("$rename_element", elementsRenameElementTypes, null));
            base.AddActionInfo(new ActionInfo("$rename_diagram", "State Diagram"));

            base.AddActionInfo(new ActionInfo("$update_diagram", "State Diagram"));

            base.AddActionInfo(new ActionInfo("$edit_custom_properties", elementsEditCustomPropertiesTypes, null));
            base.AddActionInfo(new ActionInfo("$select_element_in_model_view", elementsSelectElementInModelViewTypes, null));
            base.AddActionInfo(new ActionInfo("$select_all", "State Diagram"));
            // Hide and show/hide use the two-argument constructor with no second list, unlike the
            // three-argument infos above.
            base.AddActionInfo(new ActionInfo("$hide", elementsHideTypes));
            base.AddActionInfo(new ActionInfo("$show_hide", elementsShowHideTypes));                                    
            // Gives "$create_object" a priority of 27 in the diagram toolbar. That value falls
            // between the history button (25) and the horizontal bar button (35) in the "$create"
            // priorities used by the toolbox actions below.
            UIDescriptorInfo descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "State Diagram", 27);
            base.AddActionInfo(new ActionInfo("$create_object", descriptorInfo));  
            // Alignment actions are registered for centerLayoutTypes: the four node kinds State,
            // Start State, End State and Synchronization Bar. History, Internal Transition and
            // Deferred Event are left out.
            base.RegisterAlignmentActions(centerLayoutTypes);
            // Partial layout and inner-substructure layout reuse the same array instance as
            // alignment, so all three always act on the same four node kinds.
            base.AddActionInfo(new ActionInfo("$do_partial_layout", currentDiagramLayoutTypes, null));
            base.AddActionInfo(new ActionInfo("$layout_inner_substructure", innerStructureLayoutTypes, null));
            base.AddActionInfo(new ActionInfo("$arrange_links", arrangeLinksTypes, null));
        }

        /// <summary>
        /// Context-menu entry for creating a State. It is used in both the diagram and the model
        /// view context menus and is limited to State Diagrams. Subjects include "State", which
        /// allows a state to be created inside another state.
        /// </summary>
        private IAction createStateAction()
        {
            // Priority 930 sorts first among this diagram's "$diagram.basic.create_new" entries.
            // The start, end and history entries follow at 935, 940 and 945.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 930);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_state", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_state16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_state16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_state", base.ResProvider);            
            // ActionKind.NodeOriented covers every node-creating action here. Only the transition link
            // uses SelectLink.
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_state", ActionKind.NodeOriented, actionUIDescriptor);
            // UseAreas, Diagrams and Subjects are collections on the initializer, so each Add
            // widens where the action appears rather than replacing an earlier value.
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");

            // BaseCreateNodeAction receives only the element type name. Unlike the in-package
            // variant, no "uml15" argument is passed here.
            IAction action = new BaseCreateNodeAction(newInitializer, "State");
            return action;
        }

        /// <summary>
        /// Entry in the new-diagram dialog for creating a State Diagram. It has no Diagrams entry
        /// because it runs outside any open diagram; its subjects are the two namespace kinds and
        /// the project.
        /// </summary>
        private IAction createDiagramAction()
        {
            // The icons are set as SmallImage and LargeImage, and the text as Label rather than
            // MenuCaption. No MenuImage or ButtonText is set for this dialog entry.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 54);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "statechart_diagram16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.LargeImage, "statechart_diagram32", base.ResProvider);

            actionUIDescriptor.SetUIResourceText(ActionUIResource.Label, "label_create_statechart_diagram", base.ResProvider);

            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_statechart_diagram", base.ResProvider);


            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_statechart_diagram", ActionKind.NodeOriented, actionUIDescriptor);


            newInitializer.UseAreas.Add(ActionUseArea.InNewDiagramDialog);
            newInitializer.Subjects.Add("rc:Namespace");
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("Project");

            // BaseCreateDiagramAction is given the diagram type name instead of a node type; it is
            // the only use of that class in this provider.
            BaseCreateDiagramAction action = new BaseCreateDiagramAction(newInitializer, "State Diagram");
            return action;
        }

        /// <summary>
        /// Toolbox variant of State creation. It sets ButtonText instead of MenuCaption, has no
        /// MenuImage, and appears only in the diagram toolbar. Besides the diagram and "State", it
        /// also accepts both namespace subjects, which the context-menu variant does not.
        /// </summary>
        private IAction createStateToolboxAction()
        {
            // "$create" priorities run 10, 15, 20, 25, 35, 40, 45 across the toolbox buttons.
            // Keeping them in step keeps the buttons in the order state, start, end, history,
            // horizontal bar, vertical bar, transition.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 10);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_state", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_state16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_state", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_state_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            IAction action = new BaseCreateNodeAction(newInitializer, "State");
            return action;
        }

        /// <summary>
        /// In-package variant of State creation, registered only when the licence check passes. It
        /// uses the "$diagram.state.elements" group declared in loadActionGroups. It reuses
        /// priority 930 because that ordering is within its own group.
        /// </summary>
        private IAction createStateInPackageAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.state.elements", 930);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_state", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_state16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_state16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_state", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_state_in_package", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            // No Diagrams entry is added, so this variant is tied to namespace and project
            // subjects rather than to an open State Diagram.
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            newInitializer.Subjects.Add("Project");

            // CreateUmlNodeAction is given the type name and "uml15". The same pair of extra
            // arguments appears in each of the three in-package variants of State, Start State and
            // End State.
            IAction action = new CreateUmlNodeAction(newInitializer, "State", "uml15");
            return action;
        }

        /// <summary>
        /// Context-menu variant for a Start State, with the same use areas, diagram and subjects as
        /// the State entry at priority 935.
        /// </summary>
        private IAction createStartStateAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 935);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_start", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_start16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_start16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_start", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_start", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");

            // The start state is the only node created with explicit colours, passed as
            // Color.Black and Color.Empty; Color.Empty is System.Drawing's value whose IsEmpty is
            // true. The in-package start variant goes through CreateUmlNodeAction and passes no
            // colours.
            IAction action = new BaseCreateNodeActionWithSpecColors(newInitializer, "Start State", "uml15", Color.Black, Color.Empty);
            return action;
        }

        /// <summary>
        /// Toolbox variant for a Start State at "$create" priority 15. It also uses the
        /// colour-setting action class with Black and Empty, matching the context-menu variant.
        /// </summary>
        private IAction createStartStateToolboxAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 15);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_start", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_start16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_start", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_start_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            IAction action = new BaseCreateNodeActionWithSpecColors(newInitializer, "Start State", "uml15", Color.Black, Color.Empty);
            return action;
        }

        /// <summary>
        /// In-package Start State variant, gated by the licence check and grouped under
        /// "$diagram.state.elements" at 935. It takes the namespace and project subjects but no
        /// diagram filter.
        /// </summary>
        private IAction createStartStateInPackageAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.state.elements", 935);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_start", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_start16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_start16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_start", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_start_in_package", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            newInitializer.Subjects.Add("Project");

            IAction action = new CreateUmlNodeAction(newInitializer, "Start State", "uml15");
            return action;
        }

        /// <summary>
        /// Context-menu variant for an End State at priority 940. Unlike the start state, it goes
        /// through the plain BaseCreateNodeAction with no colour arguments.
        /// </summary>
        private IAction createEndStateAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 940);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_end", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_end16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_end16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_end", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_end", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            IAction action = new BaseCreateNodeAction(newInitializer, "End State");
            return action;
        }

        /// <summary>
        /// Toolbox variant for an End State at "$create" priority 20. It accepts the same four
        /// subjects as the other toolbox buttons.
        /// </summary>
        private IAction createEndStateToolboxAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 20);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_end", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_end16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_end", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_end_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            IAction action = new BaseCreateNodeAction(newInitializer, "End State");
            return action;
        }

        /// <summary>
        /// In-package End State variant, licence-gated, at 940 in the state elements group, built
        /// with CreateUmlNodeAction and "uml15".
        /// </summary>
        private IAction createEndStateInPackageAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.state.elements", 940);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_end", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_end16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_end16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_end", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_end_in_package", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            newInitializer.Subjects.Add("Project");

            IAction action = new CreateUmlNodeAction(newInitializer, "End State", "uml15");
            return action;
        }

        /// <summary>
        /// History is the only node kind built as a single action covering both menus and the
        /// toolbar. It has no separate toolbox method and no in-package variant, and it is never
        /// licence-gated.
        /// </summary>
        private IAction createHistoryStateAction()
        {
            ActionUIDescriptor historyState = new ActionUIDescriptor("$diagram.basic.create_new", 945);
            historyState.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_history", base.ResProvider);
            historyState.SetUIResourceImage(ActionUIResource.MenuImage, "tb_history16", base.ResProvider);
            historyState.SetUIResourceImage(ActionUIResource.SmallImage, "tb_history16", base.ResProvider);
            historyState.SetUIResourceText(ActionUIResource.Description, "action_description_create_history", base.ResProvider);
            // This second descriptor is attached only to the toolbar use area by SetUIDescriptor
            // below. There it supplies ButtonText at "$create" priority 25, while the menus keep
            // the first descriptor at 945.
            ActionUIDescriptor popupAction = new ActionUIDescriptor("$create", 25);
            popupAction.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_history", base.ResProvider);
            popupAction.SetUIResourceImage(ActionUIResource.SmallImage, "tb_history16", base.ResProvider);
            popupAction.SetUIResourceText(ActionUIResource.Description, "action_description_create_history", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_history", ActionKind.NodeOriented, historyState);
            // SetUIDescriptor must be paired with adding InDiagramToolBar to UseAreas. The
            // override only describes the toolbar look, and the area list decides where the action
            // is offered.
            newInitializer.SetUIDescriptor(ActionUseArea.InDiagramToolBar, popupAction);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            // The only subject is "State", so history can be created inside a state but not
            // directly on the diagram background. The other context-menu node actions also accept
            // "State Diagram".
            newInitializer.Subjects.Add("State");
            IAction action = new BaseCreateNodeAction(newInitializer, "History");
            return action;
        }

        //Horizontal synchronization bar
        private IAction createHoprizontalSynchronizationBarAction()
        {
            // Context-menu variant for a horizontal synchronization bar at priority 965, the last
            // but one in this diagram's create-new group.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 965);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_hfork", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_hfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_hfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_hfork", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_hfork", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            // CreateHForkAction takes no type name. Both horizontal and vertical bars appear in
            // the command type arrays under the single name "Synchronization Bar".
            IAction action = new CreateHForkAction(newInitializer);
            return action;

        }

        /// <summary>
        /// Toolbox variant of the horizontal bar at "$create" priority 35. There is no slot 30 in
        /// the toolbox sequence.
        /// </summary>
        private IAction createHorizontalSynchronizationBarToolboxAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 35);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_hfork", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_hfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_hfork", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_hfork_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            IAction action = new CreateHForkAction(newInitializer);
            return action;
        }

        /// <summary>
        /// In-package horizontal bar variant, licence-gated and under "$diagram.state.elements" at
        /// 965. It uses the same CreateHForkAction class as the other two variants, so only the
        /// initializer differs.
        /// </summary>
        private IAction createHorizontalSynchronizationBarInPackageAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.state.elements", 965);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_hfork", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_hfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_hfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_hfork", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_hfork_in_package", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            newInitializer.Subjects.Add("Project");

            IAction action = new CreateHForkAction(newInitializer);
            return action;
        }

        //Vertical synchronization bar	
        private IAction createVerticalSynchronizationBarAction()
        {
            // Context-menu variant for a vertical synchronization bar at priority 970, the highest
            // in the create-new group, so it sorts last there.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 970);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_vfork", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_vfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_vfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_vfork", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_vfork", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            IAction action = new CreateVForkAction(newInitializer);
            return action;
        }

        /// <summary>
        /// Toolbox variant of the vertical bar at "$create" priority 40, just before the transition
        /// link at 45.
        /// </summary>
        private IAction createVerticalSynchronizationBarToolboxAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 40);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_vfork", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_vfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_vfork", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_vfork_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            newInitializer.Subjects.Add("State Diagram");
            newInitializer.Subjects.Add("State");
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            IAction action = new CreateVForkAction(newInitializer);
            return action;
        }

        /// <summary>
        /// In-package vertical bar variant, licence-gated and grouped under
        /// "$diagram.state.elements" at 970, built with CreateVForkAction.
        /// </summary>
        private IAction createVerticalSynchronizationBarInPackageAction()
        {
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.state.elements", 970);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_vfork", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_vfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_vfork16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_vfork", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_vfork_in_package", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Subjects.Add("rc:design:Namespace");
            newInitializer.Subjects.Add("rc:Namespace");
            newInitializer.Subjects.Add("Project");

            IAction action = new CreateVForkAction(newInitializer);
            return action;
        }
        
        //internal transition
        private IAction createInternalTransitionAction()
        {
            // Internal transitions are created only from a "State" subject, with no Diagrams entry
            // and no toolbar or in-package form. Priority 950 places them after history in the
            // context menus.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 950);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_internal_transition", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_internal16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_internal16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_internal_transition", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_internal_transition", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Subjects.Add("State");
            // Although named a transition, it is built with BaseCreateNodeAction. It appears in
            // the cut, copy, delete and hide lists, but not in delete-from-view or the layout
            // lists.
            IAction action = new BaseCreateNodeAction(newInitializer, "Internal Transition");
            return action;
        }

        //deferred event
        private IAction createDeferredEventAction()
        {
            // Deferred events follow the same pattern as internal transitions: "State" is the only
            // subject, context menus only, at priority 955.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 955);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_deferred_event", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_deferred16", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_deferred16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_deferred_event", base.ResProvider);            
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_deferred_event", ActionKind.NodeOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            newInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            newInitializer.Subjects.Add("State");
            IAction action = new BaseCreateNodeAction(newInitializer, "Deferred Event");
            return action;
        }

        //transition
        private IAction createTransitionLinkAction()
        {
            // The transition link is the only link-creating action here. It appears only in the
            // diagram toolbar at "$create" priority 45, after all the node buttons.
            ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 45);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_transition_link", base.ResProvider);
            actionUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_transition_link16", base.ResProvider);
            actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_transition_link", base.ResProvider);            
            // ActionKind.LinkOriented is used here rather than NodeOriented. No Subjects are
            // added; Diagrams limits it to State Diagrams.
            AbstractAction.ActionInitializer newInitializer = new AbstractAction.ActionInitializer("$create_transition_link", ActionKind.LinkOriented, actionUIDescriptor);
            newInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            newInitializer.Diagrams.Add("State Diagram");
            // "Transition" is the link type name. It appears in the delete, hide, rename and
            // arrange-links lists, but not in cut, copy or paste.
            IAction action = new BaseCreateLinkAction(newInitializer, "Transition");
            return action;
        }


        /// <summary>
        /// Static arrays are initialized in textual order before any instance is built. Fields
        /// defined as another field (copy, currentDiagramLayout, innerStructureLayout,
        /// addAsShortcut and others) must come after that field, or they would capture null.
        /// </summary>
        static String[] elementsCutTypes = { "State", "Start State", "End State", "History", "Synchronization Bar", "Internal Transition", "Deferred Event", "State Diagram" };
        /// <summary>
        /// Copy shares the cut array instance rather than holding a copy, so any change made to one
        /// is seen by both commands.
        /// </summary>
        static String[] elementsCopyTypes = elementsCutTypes;
        /// <summary>
        /// Paste has the same eight names as cut but is a separate array, so it can be changed
        /// without affecting cut or copy.
        /// </summary>
        static String[] elementsPasteTypes = { "State", "Start State", "End State", "History", "Synchronization Bar", "Internal Transition", "Deferred Event", "State Diagram" };              
        /// <summary>
        /// Delete-from-view omits Internal Transition, Deferred Event and Transition. It lists the
        /// six kinds that stand on their own, State Diagram included.
        /// </summary>
        static String[] elementsDeleteFromViewTypes = { "State", "Start State", "End State", "History", "Synchronization Bar", "State Diagram" };
        /// <summary>
        /// Delete is the widest list, nine names including "Transition" and "State Diagram".
        /// Edit-custom-properties, select-in-model-view and show/hide all alias this same instance.
        /// </summary>
        static String[] elementsDeleteTypes = { "State", "Start State", "End State", "Synchronization Bar", "Internal Transition", "Deferred Event", "History", "Transition", "State Diagram" };
        /// <summary>
        /// Arrange-links takes the four layout node kinds plus "Transition", leaving out history,
        /// internal transitions and deferred events.
        /// </summary>
        static String[] arrangeLinksTypes = { "State", "Start State", "End State", "Synchronization Bar", "Transition" };
        static String[] centerLayoutTypes = { "State", "Start State", "End State", "Synchronization Bar" };
        static String[] currentDiagramLayoutTypes = centerLayoutTypes;
        static String[] innerStructureLayoutTypes = centerLayoutTypes;
        /// <summary>
        /// Add-new-item is limited to states and the diagram itself.
        /// </summary>
        static String[] newItemTypes = { "State", "State Diagram" };
        static String[] addAsShortcutTypes = elementsDeleteFromViewTypes;
        static String[] navigatableElementsCopyTypes = elementsDeleteTypes;
        static String[] elementsOpenDiagramsTypes = { "State Diagram" };
        static String[] elementsShowHideTypes = elementsDeleteTypes;
        /// <summary>
        /// Hide, show-elements-on-diagram and rename list the same eight names in separate arrays.
        /// They include "Transition" but, unlike delete, not "State Diagram".
        /// </summary>
        static String[] elementsHideTypes = { "State", "Start State", "End State", "History", "Synchronization Bar", "Internal Transition", "Deferred Event", "Transition" };
        static String[] elementsShowElementsOnDiagramTypes = { "State", "Start State", "End State", "History", "Synchronization Bar", "Internal Transition", "Deferred Event", "Transition" };
        static String[] elementsRenameElementTypes = { "State", "Start State", "End State", "History", "Synchronization Bar", "Internal Transition", "Deferred Event", "Transition" };
        static String[] elementsEditCustomPropertiesTypes = elementsDeleteTypes;
        static String[] elementsSelectElementInModelViewTypes = elementsDeleteTypes;
    }
}
