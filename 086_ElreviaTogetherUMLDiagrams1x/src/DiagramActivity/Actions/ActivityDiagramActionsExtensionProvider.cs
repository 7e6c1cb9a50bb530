/*
 * Registers the Activity Diagram's command set with the base action-extension provider: one menu
 * group, the create actions, and the ActionInfo records that attach shared actions such as cut,
 * copy, delete, rename and layout to element type names. The constructor passes "Activity Diagram"
 * to the base class and then runs three registration steps in a fixed order: group, actions,
 * action infos. The static string arrays are the element-type lists those ActionInfo records are
 * built from, and several fields are only other names for the same array instance. Each create
 * action is built from two parts and then wrapped in an action object that is told which type to
 * create. An ActionUIDescriptor holds the caption, icons and a group-plus-number pair. An
 * ActionInitializer lists use areas, diagrams and subjects.
 */
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
	
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Actions
{
	/// <summary>
	/// Keeps no instance fields of its own. Every element list is static, so each instance
	/// registers the very same array objects.
	/// </summary>
	internal class ActivityDiagramActionsExtensionProvider : BaseActionExtensionProvider
	{
    //****************************************************************************

    static string[] allActivityDiagramAndCompositeNodes = new string[]
    {
      "Activity",   //NON-NLS
      "Decision",   //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane",         //NON-NLS
      "Activity Diagram",
    };

    /// <summary>
    /// copyElements is the same array object as allActivityDiagramAndCompositeNodes, not a copy.
    /// $cut and $copy are therefore bound to one list: five node types plus the diagram itself.
    /// Changing an element through either field changes both.
    /// </summary>
    static string[] copyElements = allActivityDiagramAndCompositeNodes;

    /// <summary>
    /// Holds the same six names as allActivityDiagramAndCompositeNodes but is a separate array, so
    /// editing this list leaves the cut and copy bindings unchanged.
    /// </summary>
    static string[] pasteElements = new string[]
    {
      "Activity",   //NON-NLS
      "Decision",   //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane",         //NON-NLS
      "Activity Diagram",
    };

    /// <summary>
    /// Also backs shortcutElements by reference. These six types therefore drive $delete_from_view,
    /// $add_as_shortcut and $navigate_to_element, and an edit here reaches all three.
    /// </summary>
    static string[] deleteFromViewElements = new string[]
    {
      "Activity",   //NON-NLS
      "Decision",   //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane",         //NON-NLS
      "Activity Diagram",
    };

    /// <summary>
    /// Node types plus the "Object Flow" link type and the diagram. This one array instance is
    /// reused by $delete, $edit_custom_properties, $select_element_in_model_view and $show_hide
    /// through the aliases below, so adding a type here adds it to all four.
    /// </summary>
    static string[] activityDiagramAndCompositeNodesAndObjectFlow = new string[]
  {
    "Activity",   //NON-NLS
    "Decision",   //NON-NLS
    "Signal Receipt", //NON-NLS
    "Signal Sending", //NON-NLS
    "Swimlane",         //NON-NLS
    "Object Flow", //NON-NLS
    "Activity Diagram",
  };

    /// <summary>
    /// Five node types plus "Object Flow", with no diagram entry. It is bound only to
    /// $arrange_links at the end of AddActionInfos.
    /// </summary>
    static string[] allActivityDiagramAndCompositeElementsAndTransitions = new string[]
    {
      "Activity", //NON-NLS
      "Decision", //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane", //NON-NLS
      "Object Flow" //NON-NLS
    };
    /// <summary>
    /// Node types only, with neither "Object Flow" nor the diagram. It is passed to
    /// RegisterAlignmentActions, and through the two aliases that follow it also reaches
    /// $do_partial_layout and $layout_inner_substructure.
    /// </summary>
    static string[] allActivityDiagramAndCompositeElementsWithoutTransitions = new string[]
    {
      "Activity", //NON-NLS
      "Decision", //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane" //NON-NLS
    };
    /// <summary>
    /// Both aliases point at the array above, so the alignment, partial-layout and inner-layout
    /// bindings always share one list.
    /// </summary>
    static string[] allActivityDiagramAndCompositeElementsWithoutTransitions2 = allActivityDiagramAndCompositeElementsWithoutTransitions;
    static string[] allActivityDiagramAndCompositeElementsWithoutTransitions3 = allActivityDiagramAndCompositeElementsWithoutTransitions;

    /// <summary>
    /// Only the swimlane and the diagram are bound to $add_newitem, a narrower list than the other
    /// shared actions use.
    /// </summary>
    static string[] addNewItemElements = new string[]
    {
      "Swimlane", //NON-NLS
      "Activity Diagram",
    };

    static string[] shortcutElements = deleteFromViewElements;

    /// <summary>
    /// Has the same six names as allActivityDiagramAndCompositeElementsAndTransitions, but in a
    /// separate array. It feeds $hide through the two-argument ActionInfo overload, which takes no
    /// diagram list.
    /// </summary>
    static string[] allActivityDiagramAndCompositeElementsAndTransitions2 = new string[]
    {
      "Activity", //NON-NLS
      "Decision", //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane", //NON-NLS
      "Object Flow" //NON-NLS
    };

    /// <summary>
    /// Alias of activityDiagramAndCompositeNodesAndObjectFlow, used for
    /// $select_element_in_model_view.
    /// </summary>
    static string[] activityDiagramAndCompositeNodesAndObjectFlow2 = activityDiagramAndCompositeNodesAndObjectFlow;

    static string[] editPropertiesElements = activityDiagramAndCompositeNodesAndObjectFlow;

    /// <summary>
    /// A one-element list, so $open_diagram is bound to the activity diagram type alone.
    /// </summary>
    static string[] activityDiagram = new string[]
    {
      "Activity Diagram",
    };

    static string[] showHideElements = activityDiagramAndCompositeNodesAndObjectFlow;

    /// <summary>
    /// An independent array with the six node-and-flow names, bound to $show_elements_on_diagram.
    /// Unlike the node lists above, it leaves out the diagram.
    /// </summary>
    static string[] diagramElements = new string[]
    {
      "Activity", //NON-NLS
      "Decision", //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane", //NON-NLS
      "Object Flow" //NON-NLS
    };

    /// <summary>
    /// Another independent six-name array, bound to $rename_element. The diagram's own rename is
    /// bound separately through $rename_diagram.
    /// </summary>
    static string[] renameElements = new string[]
    {
      "Activity", //NON-NLS
      "Decision", //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane", //NON-NLS
      "Object Flow" //NON-NLS
    };

    /// <summary>
    /// Node types without the diagram. It is the element list for $create_note_link, whose diagram
    /// list is { "Activity Diagram" }, so note links are bound to the five node types but not to
    /// the diagram element.
    /// </summary>
    static string[] allActivityDiagramAndCompositeElements = new string[]
    {
      "Activity",   //NON-NLS
      "Decision",   //NON-NLS
      "Signal Receipt", //NON-NLS
      "Signal Sending", //NON-NLS
      "Swimlane",         //NON-NLS
    }; // "Activity Diagram" reference doesn't make sense

    /// <summary>
    /// The type name given to the base is the same "Activity Diagram" string used throughout the
    /// initializers and ActionInfo records below. group is passed through unchanged.
    /// </summary>
    public ActivityDiagramActionsExtensionProvider(string group)
      : base("Activity Diagram", group)
    {
      // The group registered first is "$diagram.activity.elements", the ID the five _in_package
      // create descriptors use as their first constructor argument.
      AddActionGroups();

      // Registers twelve actions unconditionally, or seventeen when the license check inside
      // AddActions passes.
      AddActions();

      // The bindings come last. They refer both to actions created in AddActions and to IDs such
      // as $create_state_toolbox or $create_note that AddActions does not create.
      AddActionInfos();
    }

    /// <summary>
    /// The caption comes from ResProvider under menu_text_diagram.activity.elements. The last
    /// argument names the other group ID "$diagram.elements" next to the new ID.
    /// </summary>
    private void AddActionGroups()
    {
      //create action category for Activity diagram
      AddActionGroup(new ActionGroup("$diagram.activity.elements",
        10, true, ResProvider.GetString("menu_text_diagram.activity.elements"),
        "$diagram.elements"));
    }

    /// <summary>
    /// Each of Activity, Decision, Signal Receipt, Signal Sending and Swimlane gets three variants.
    /// The toolbox variant has a _toolbox ID, group $create and InDiagramToolBar. The menu variant
    /// uses group $diagram.basic.create_new. The _in_package variant uses group
    /// $diagram.activity.elements. Diagram creation and object flow add one action each.
    /// </summary>
    private void AddActions()
    {
      // When the license manager reports the activity diagram as not allowed, only the five
      // _in_package variants are left out. Those variants have namespace and project subjects. The
      // toolbox, menu, diagram-creation and object-flow actions are registered either way.
      if (Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsDiagramAllowed("Activity Diagram"))
      {
        AddAction(CreateCreateActionActionOnDiagram());
        AddAction(CreateCreateDecisionActionOnDiagram());
        AddAction(CreateCreateReceiveActionOnDiagram());
        AddAction(CreateCreateSendSignalActionOnDiagram());
        AddAction(CreateCreateSwimlaneOnDiagram());
      }

      // Despite its name, CreateCreateActionAction builds the Activity toolbox variant; the
      // Activity menu variant is CreateCreateActivityAction two blocks below.
      AddAction(CreateCreateActionAction());
      AddAction(CreateCreateDecisionActionToolbox());
      AddAction(CreateCreateReceiveActionToolbox());
      AddAction(CreateCreateSendSignalActionToolbox());
      AddAction(CreateCreateSwimlaneActionToolbox());
      AddAction(CreateCreateActivityAction());
      AddAction(CreateCreateDecisionAction());
      AddAction(CreateCreateReceiveAction());
      AddAction(CreateCreateSendSignalAction());
      AddAction(CreateCreateSwimlaneAction());
      AddAction(CreateCreateActivityDiagram());
      AddAction(CreateCreateObjectFlow());
    }

    /// <summary>
    /// Binds action IDs to the element or diagram type names they apply to. Most calls pass an
    /// element array and null as the diagram list, while the two-string overload binds one type
    /// name directly.
    /// </summary>
    private void AddActionInfos()
    {
      //cut
      AddActionInfo(new ActionInfo("$cut", allActivityDiagramAndCompositeNodes, null));
      //copy
      AddActionInfo(new ActionInfo("$copy", copyElements, null));
      //paste
      AddActionInfo(new ActionInfo("$paste", pasteElements, null));
      //delete
      AddActionInfo(new ActionInfo("$delete", activityDiagramAndCompositeNodesAndObjectFlow, null));
      //delete from view
      AddActionInfo(new ActionInfo("$delete_from_view", deleteFromViewElements, null));
      //add to diagram
      AddActionInfo(new ActionInfo("$add_newitem", addNewItemElements, null));
      // paste shortcut
      AddActionInfo(new ActionInfo("$paste_shortcut", "Activity Diagram"));

      // Notes and objects are bound both to the diagram and to Swimlane, so the same pair of calls
      // is repeated for each.
      AddActionInfo(new ActionInfo("$create_note", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_object", "Activity Diagram"));

      AddActionInfo(new ActionInfo("$create_note", "Swimlane"));
      AddActionInfo(new ActionInfo("$create_object", "Swimlane"));

      // State, start, end and both fork actions are bound to the diagram in menu and _toolbox
      // form. Only the menu forms are repeated for Swimlane below.
      AddActionInfo(new ActionInfo("$create_state", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_start", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_end", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_hfork", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_vfork", "Activity Diagram"));

      AddActionInfo(new ActionInfo("$create_state_toolbox", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_start_toolbox", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_end_toolbox", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_hfork_toolbox", "Activity Diagram"));
      AddActionInfo(new ActionInfo("$create_vfork_toolbox", "Activity Diagram"));
      // Internal transitions and deferred events are bound to the Activity node only, not to
      // Decision, the signal nodes or Swimlane.
      AddActionInfo(new ActionInfo("$create_internal_transition", "Activity"));
      AddActionInfo(new ActionInfo("$create_deferred_event", "Activity"));

      AddActionInfo(new ActionInfo("$create_state", "Swimlane"));
      AddActionInfo(new ActionInfo("$create_start", "Swimlane"));
      AddActionInfo(new ActionInfo("$create_end", "Swimlane"));
      AddActionInfo(new ActionInfo("$create_hfork", "Swimlane"));
      AddActionInfo(new ActionInfo("$create_vfork", "Swimlane"));

      // The element list stays empty and only the diagram is set.
      AddActionInfo(new ActionInfo("$create_note", null, new string[] { "Activity Diagram" }));
      AddActionInfo(new ActionInfo("$create_note_link", allActivityDiagramAndCompositeElements, new string[] { "Activity Diagram" }));
      //Add as Shortcut
      AddActionInfo(new ActionInfo("$add_as_shortcut", shortcutElements, null));
      //navifate to element
      AddActionInfo(new ActionInfo("$navigate_to_element", shortcutElements, null));
      //Open diagram"
      AddActionInfo(new ActionInfo("$open_diagram", activityDiagram, null));
      //show elements on diagram
      AddActionInfo(new ActionInfo("$show_elements_on_diagram", diagramElements, null));
      //rename element
      AddActionInfo(new ActionInfo("$rename_element", renameElements, null));
      //rename diagram
      AddActionInfo(new ActionInfo("$rename_diagram", "Activity Diagram"));
      //update diagram - there is no cross-actions , each action describes actions for his own diagram.
      AddActionInfo(new ActionInfo("$update_diagram", "Activity Diagram"));
      //edit properties
      AddActionInfo(new ActionInfo("$edit_custom_properties", editPropertiesElements, null));
      //selectInModelView
      AddActionInfo(new ActionInfo("$select_element_in_model_view", activityDiagramAndCompositeNodesAndObjectFlow2, null));
      //OPERATION_SELECT_ALL
      AddActionInfo(new ActionInfo("$select_all", "Activity Diagram"));
      // hide
      AddActionInfo(new ActionInfo("$hide", allActivityDiagramAndCompositeElementsAndTransitions2));
      // show/hide
      AddActionInfo(new ActionInfo("$show_hide", showHideElements));

      // From here each entry gets a PriorityOnly descriptor for InDiagramToolBar on "Activity
      // Diagram". Several IDs, such as $create_state_toolbox, $create_start_toolbox and
      // $create_object, were already bound by type name above. These records add a toolbar number
      // for an existing ID; no AddAction call happens here.
      IUIDescriptorInfo descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 18);
      // The local descriptor is reassigned before each record. Each ActionInfo already holds its
      // own UIDescriptorInfo object, so the reassignment does not touch earlier records.
      AddActionInfo(new ActionInfo("$create_state_toolbox", descriptor));

      // The numbers step 18, 20, 22, 24, 26, then jump to 55, 60 and 70. This is the same numeric
      // range as this file's own _toolbox descriptors: 10, 12, 14 and 16 for the four nodes, 65
      // for swimlane and 75 for object flow.
      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 20);
      AddActionInfo(new ActionInfo("$create_start_toolbox", descriptor));

      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 22);
      AddActionInfo(new ActionInfo("$create_end_toolbox", descriptor));

      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 24);
      // $create_history gets only this toolbar record; nothing above binds it by type name.
      AddActionInfo(new ActionInfo("$create_history", descriptor));

      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 26);
      AddActionInfo(new ActionInfo("$create_object", descriptor));
      
      // The fork entries at 55 and 60 sit between the node buttons (10–26) and the swimlane button
      // at 65.
      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 55);
      AddActionInfo(new ActionInfo("$create_hfork_toolbox", descriptor));
      
      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 60);
      AddActionInfo(new ActionInfo("$create_vfork_toolbox", descriptor));
      
      // $create_transition_link, like $create_history, appears only through this priority record.
      descriptor = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Activity Diagram", 70);
      AddActionInfo(new ActionInfo("$create_transition_link", descriptor));
      
      // align & distibute
      RegisterAlignmentActions(allActivityDiagramAndCompositeElementsWithoutTransitions);

      // Partial layout and inner-substructure layout use, through the aliases, the same node-only
      // array as alignment, so "Object Flow" is excluded from all three.
      AddActionInfo(new ActionInfo("$do_partial_layout", allActivityDiagramAndCompositeElementsWithoutTransitions2, null));
      
      AddActionInfo(new ActionInfo("$layout_inner_substructure", allActivityDiagramAndCompositeElementsWithoutTransitions3, null));

      // Of the layout bindings, this is the only one whose list includes "Object Flow".
      AddActionInfo(new ActionInfo("$arrange_links", allActivityDiagramAndCompositeElementsAndTransitions, null));

    }

    /// <summary>
    /// Menu variant for Activity, grouped under $diagram.basic.create_new at 910. Decision, Signal
    /// Receipt, Signal Sending and Swimlane follow in the same group at 915, 920, 925 and 975.
    /// </summary>
    private IAction CreateCreateActivityAction()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 910);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_activity", ResProvider);
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_activity16", ResProvider);
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_activity16", ResProvider);
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_activity", ResProvider);

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_activity", ActionKind.NodeOriented, descriptor);
      // Offered in the diagram context menu and the main menu, on "Activity Diagram" only. The
      // subjects allow the diagram, a State or a Swimlane.
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      // The element type string "Activity" is spelled the same as in the element arrays above,
      // which is how the bindings name this node type.
      return new BaseActivityDiagramAction(initializer, "Activity");
    }

    /// <summary>
    /// Model-view context-menu action that creates a new activity diagram for a namespace, design
    /// namespace or project subject. It adds no Diagrams entry and no diagram use area.
    /// </summary>
    private IAction CreateCreateActivityDiagram()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 55);
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "activity_diagram16", ResProvider);
      descriptor.SetUIResourceImage(ActionUIResource.LargeImage, "activity_diagram32", ResProvider);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "label_create_activity_diagram", ResProvider);
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_activity_diagram", ResProvider);

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_activity_diagram", //NON-NLS
          ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
      initializer.Subjects.Add("rc:Namespace");
      initializer.Subjects.Add("rc:design:Namespace"); //NON-NLS
      initializer.Subjects.Add("Project");
      // BaseCreateDiagramAction receives the diagram type name, not an element type.
      return new BaseCreateDiagramAction(initializer, "Activity Diagram");                    //NON-NLS
    }

    /// <summary>
    /// Toolbox Activity button at 10 in $create. It sets ButtonText instead of MenuCaption and
    /// MenuImage, and its subjects add both namespace kinds to the menu variant's three.
    /// </summary>
    private IAction CreateCreateActionAction()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 10);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_activity", ResProvider);
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_activity16", ResProvider);
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_activity", ResProvider);

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_activity_toolbox", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");

      return new BaseActivityDiagramAction(initializer, "Activity");
    }

    /// <summary>
    /// Package variant for Activity at 910 in $diagram.activity.elements. It has no Diagrams entry,
    /// and its subjects are namespaces and projects only. It is one of the five actions behind the
    /// license check.
    /// </summary>
    private IAction CreateCreateActionActionOnDiagram()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.activity.elements", 910);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_activity", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_activity16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_activity16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_activity", ResProvider);                //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_activity_in_package", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      initializer.Subjects.Add("Project");
      return new BaseActivityDiagramAction(initializer, "Activity");
    }

    /// <summary>
    /// Same shape as CreateCreateActivityAction, with 915 and element type "Decision".
    /// </summary>
    private IAction CreateCreateDecisionAction()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 915);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_decision", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_decision16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_decision16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_decision", ResProvider);               //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_decision", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      return new BaseActivityDiagramAction(initializer, "Decision");
    }

    /// <summary>
    /// Toolbox Decision button at 12, with the namespace subjects added as in the Activity toolbox
    /// variant.
    /// </summary>
    private IAction CreateCreateDecisionActionToolbox()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 12);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_decision", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_decision16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_decision", ResProvider);                  //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_decision_toolbox", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      return new BaseActivityDiagramAction(initializer, "Decision");
    }

    /// <summary>
    /// Package variant for Decision at 915, gated by the license check in AddActions.
    /// </summary>
    private IAction CreateCreateDecisionActionOnDiagram()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.activity.elements", 915);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_decision", ResProvider);  //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_decision16", ResProvider);//NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_decision16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_decision", ResProvider);                //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_decision_in_package", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      initializer.Subjects.Add("Project");
      return new BaseActivityDiagramAction(initializer, "Decision");
    }

    /// <summary>
    /// Menu variant for Signal Receipt at 920, with the diagram, State and Swimlane as subjects.
    /// </summary>
    private IAction CreateCreateReceiveAction()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 920);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_signal_receipt", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_signalreceipt16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_signalreceipt16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_signal_receipt", ResProvider);            //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_signal_receipt", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      return new BaseActivityDiagramAction(initializer, "Signal Receipt");
    }

    /// <summary>
    /// Toolbox Signal Receipt button at 14.
    /// </summary>
    private IAction CreateCreateReceiveActionToolbox()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 14);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_signal_receipt", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_signalreceipt16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_signal_receipt", ResProvider);            //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_signal_receipt_toolbox", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      return new BaseActivityDiagramAction(initializer, "Signal Receipt");
    }

    /// <summary>
    /// Package variant for Signal Receipt at 920, gated by the license check.
    /// </summary>
    private IAction CreateCreateReceiveActionOnDiagram()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.activity.elements", 920);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_signal_receipt", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_signalreceipt16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_signalreceipt16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_signal_receipt", ResProvider);            //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_signal_receipt_in_package", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      initializer.Subjects.Add("Project");
      return new BaseActivityDiagramAction(initializer, "Signal Receipt");
    }

    /// <summary>
    /// Menu variant for the signal-sending node at 925. Its action ID and resource keys say
    /// signal_send, but the element type passed is "Signal Sending", the name the arrays use.
    /// </summary>
    private IAction CreateCreateSendSignalAction()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 925);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_signal_send", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_signalsend16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_signalsend16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_signal_send", ResProvider);               //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_signal_send", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      return new BaseActivityDiagramAction(initializer, "Signal Sending");
    }

    /// <summary>
    /// Toolbox signal-sending button at 16, the last of the four node buttons.
    /// </summary>
    private IAction CreateCreateSendSignalActionToolbox()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 16);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_signal_send", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_signalsend16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_signal_send", ResProvider);               //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_signal_send_toolbox", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("State");
      initializer.Subjects.Add("Swimlane");
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      return new BaseActivityDiagramAction(initializer, "Signal Sending");
    }

    /// <summary>
    /// Package variant for Signal Sending at 925, gated by the license check.
    /// </summary>
    private IAction CreateCreateSendSignalActionOnDiagram()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.activity.elements", 925);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_signal_send", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_signalsend16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_signalsend16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_signal_send", ResProvider);               //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_signal_send_in_package", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      initializer.Subjects.Add("Project");
      return new BaseActivityDiagramAction(initializer, "Signal Sending");
    }

    /// <summary>
    /// The swimlane menu action has only "Activity Diagram" as subject. Unlike the node actions, it
    /// is not offered with a State or Swimlane as subject.
    /// </summary>
    private IAction CreateCreateSwimlaneAction()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 975);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_swimline", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_swimlane16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_swimlane16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_swimline", ResProvider);                //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_swimline", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      // Color.FromArgb(200, 200, 200) is opaque grey, with red, green and blue each 200 and alpha
      // 255. Color.Empty is passed as the second colour.
      return new BaseActivityDiagramAction(initializer, "Swimlane", Color.FromArgb(200, 200, 200), Color.Empty);
    }

    /// <summary>
    /// Toolbox swimlane button at 65, after the node buttons at 10–16 and before object flow at 75.
    /// Its subjects omit State and Swimlane.
    /// </summary>
    private IAction CreateCreateSwimlaneActionToolbox()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 65);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_swimline", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_swimlane16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_swimline", ResProvider);                //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_swimline_toolbox", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      initializer.Diagrams.Add("Activity Diagram");
      initializer.Subjects.Add("Activity Diagram");
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      // Passes the same grey and Color.Empty as the menu variant, so both swimlane creation paths
      // give the action identical colour arguments.
      return new BaseActivityDiagramAction(initializer, "Swimlane", Color.FromArgb(200, 200, 200), Color.Empty);
    }

    /// <summary>
    /// Unlike the menu and toolbox swimlane actions, this package variant calls the constructor
    /// without the two colour arguments.
    /// </summary>
    private IAction CreateCreateSwimlaneOnDiagram()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.activity.elements", 975);
      descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_swimline", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_swimlane16", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_swimlane16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_swimline", ResProvider);                //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_swimline_in_package", ActionKind.NodeOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
      initializer.UseAreas.Add(ActionUseArea.InMainMenu);
      initializer.Subjects.Add("rc:design:Namespace");
      initializer.Subjects.Add("rc:Namespace");
      initializer.Subjects.Add("Project");
      return new BaseActivityDiagramAction(initializer, "Swimlane");
    }

    /// <summary>
    /// The only link-oriented action in this provider: ActionKind.LinkOriented with
    /// BaseCreateLinkAction and link type "Object Flow". It sets a diagram but no subjects, and
    /// appears only in the diagram toolbar, at 75.
    /// </summary>
    private IAction CreateCreateObjectFlow()
    {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 75);
      descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_objectflow_link", ResProvider); //NON-NLS
      descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_objectflow_link16", ResProvider); //NON-NLS
      descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_objectflow_link", ResProvider); //NON-NLS

      AbstractAction.ActionInitializer initializer =
        new AbstractAction.ActionInitializer("$create_objectflow_link", ActionKind.LinkOriented, descriptor);
      initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      initializer.Diagrams.Add("Activity Diagram");
      return new BaseCreateLinkAction(initializer, "Object Flow");
    }

	}
}
