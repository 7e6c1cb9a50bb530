/*
 * Registers the state-chart diagram's actions with the base extension provider: one menu group,
 * twenty-one action objects, and a table of which element types each standard or named action
 * applies to. The constructor runs the three registration steps in order. Each factory method
 * fills an ActionInitializer with a UI descriptor, use areas, diagram types and subject types,
 * then wraps it in a creation action. The type lists in the last step are plain string arrays, and
 * several of them are shared between actions by reference.
 */
using System.Collections;
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;
using ActionInitializer=Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer;



namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Actions
{
	/// <summary>
	/// Ties its actions to Consts.DIAGRAM_TYPE through the base constructor; every type name used
	/// in the filters and lists below comes from Consts.
	/// </summary>
	internal class ActionProvider:BaseActionExtensionProvider
	{
		#region Constructors
		/// <summary>
		/// Runs the three registrations in a fixed order: the single action group, then the action
		/// objects, then the per-action type lists. The group id built in the first step,
		/// "$diagram.state_machine20.elements", is the same string the in-package state machine
		/// action passes as its UI group.
		/// </summary>
		public ActionProvider(string group):base(Consts.DIAGRAM_TYPE, group)
		{
			RegisterActionGroups();
			RegisterActionDefinitions();
			RegisterActionInfo();
		}
		#endregion Constructors
		#region Group registry
		private void RegisterActionGroups()
		{
			// The id is GenActionGroups.ELEMENTS with a "$" added in front, giving
			// "$diagram.state_machine20.elements". The menu text is looked up under the bare
			// value, "menu_text_diagram.state_machine20.elements". The toolbar group constant
			// already carries its own "$".
			AddActionGroup(new ActionGroup("$"+GenActionGroups.ELEMENTS,70,true,ResProvider.GetString("menu_text_"+GenActionGroups.ELEMENTS),GenToolbarGroups.ELEMENTS));
		}
		#endregion Group registry
		#region Action definition registry
		/// <summary>
		/// Each factory builds a new action object, so every provider instance registers its own
		/// set. The twenty-one calls include three state machine actions that differ only in id,
		/// where they appear and which subjects they accept.
		/// </summary>
		private void RegisterActionDefinitions()
		{
			AddAction(IA_elements_CreateStateMachine20InPackage());
			AddAction(IA_toolbox_CreateStateMachine20());
			AddAction(IA_basic_CreateStateMachine20());
			AddAction(IA_basic_CreateInternalTransition20());
			AddAction(IA_basic_CreateStateChart20());
			AddAction(IA_basic_CreateEntryPoint20());
			AddAction(IA_basic_CreateExitPoint20());
			AddAction(IA_basic_CreateEntryPoint20Reference());
			AddAction(IA_basic_CreateExitPoint20Reference());
			AddAction(IA_basic_CreateInitialState20());
			AddAction(IA_basic_CreateRegion20());
			AddAction(IA_basic_CreateFinalState20());
			AddAction(IA_basic_CreateTerminate());
			AddAction(IA_basic_CreateShallowHistory20());
			AddAction(IA_basic_CreateDeepHistory20());
			AddAction(IA_basic_CreateFork20());
			AddAction(IA_basic_CreateJoin20());
			AddAction(IA_basic_CreateChoice20());
			AddAction(IA_basic_CreateJunction20());
			AddAction(IA_basic_CreateTransition20Link());
			AddAction(IA_basic_CreateStateChart20Diagram());
		}
		#region Simple create node actions
		/// <summary>
		/// Appears only in the model view context menu and the main menu, and only for a state
		/// subject. Unlike most factories here, it adds no diagram type to the initializer. The
		/// generic node action receives the internal-transition type as the node to create.
		/// </summary>
		private IAction IA_basic_CreateInternalTransition20()
		{
			// Within the create-new group, the descriptor values rise from 10 here to 130 for the
			// transition link, and 15 is shared by both create-new state machine variants.
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",10);
			ActionInitializer ai=new ActionInitializer("$create_internal_transition_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.Subjects.Add(Consts.TYPE_STATE);
			return new BaseCreateNodeAction(ai,Consts.TYPE_INTERNAL_TRANSITION20);
		}
		/// <summary>
		/// A region is the only subject. Creation goes through StateCreateAction, which takes no
		/// node type argument, instead of BaseCreateNodeAction.
		/// </summary>
		private IAction IA_basic_CreateStateChart20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",20);
			ActionInitializer ai=new ActionInitializer("$create_state_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new StateCreateAction(ai);
		}
		/// <summary>
		/// This is the model view and main menu variant; its subject is the diagram type itself.
		/// </summary>
		private IAction IA_basic_CreateStateMachine20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",15);
			ActionInitializer ai=new ActionInitializer("$create_state_machine_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.DIAGRAM_TYPE);
			return new StateMachineCreateAction(ai);
		}
		/// <summary>
		/// Uses the same StateMachineCreateAction as above but with its own id. It is placed only
		/// on the diagram toolbar and also accepts a namespace as subject.
		/// </summary>
		private IAction IA_toolbox_CreateStateMachine20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",15);
			ActionInitializer ai=new ActionInitializer("$create_state_machine_20_toolbox",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_NAMESPACE20);
			return new StateMachineCreateAction(ai);
		}
		/// <summary>
		/// The only factory that uses the elements group registered in RegisterActionGroups. It
		/// offers state machine creation from a project or namespace in the model view and main
		/// menu.
		/// </summary>
		private IAction IA_elements_CreateStateMachine20InPackage()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.state_machine20.elements",15);
			ActionInitializer ai=new ActionInitializer("$create_state_machine_20_in_package",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.Subjects.Add(Consts.TYPE_PROJECT);
			ai.Subjects.Add(Consts.TYPE_NAMESPACE20);
			return new StateMachineCreateAction(ai);
		}
		/// <summary>
		/// Entry and exit points accept either a state or a state machine as subject, while their
		/// reference variants below accept only a state.
		/// </summary>
		private IAction IA_basic_CreateEntryPoint20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",30);
			ActionInitializer ai=new ActionInitializer("$create_entrypoint_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_STATE);
			ai.Subjects.Add(Consts.TYPE_STATE_MACHINE);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT);
		}
		private IAction IA_basic_CreateExitPoint20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",35);
			ActionInitializer ai=new ActionInitializer("$create_exitpoint_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_STATE);
			ai.Subjects.Add(Consts.TYPE_STATE_MACHINE);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_EXIT_POINT);
		}
		/// <summary>
		/// Only a state can hold an entry point reference here; a state machine is not listed as a
		/// subject.
		/// </summary>
		private IAction IA_basic_CreateEntryPoint20Reference()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",40);
			ActionInitializer ai=new ActionInitializer("$create_entrypoint_reference_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_STATE);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE);
		}
		private IAction IA_basic_CreateExitPoint20Reference()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",45);
			ActionInitializer ai=new ActionInitializer("$create_exitpoint_reference_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_STATE);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE);
		}
		/// <summary>
		/// A region can be added to a state or a state machine. Unlike the pseudostates, it is not
		/// offered in the diagram context menu.
		/// </summary>
		private IAction IA_basic_CreateRegion20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",50);
			ActionInitializer ai=new ActionInitializer("$create_region_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_STATE);
			ai.Subjects.Add(Consts.TYPE_STATE_MACHINE);
			return new BaseCreateNodeAction(ai,Consts.TYPE_REGION);
		}
		/// <summary>
		/// Initial, final, terminate, history, fork, join, choice and junction nodes all take a
		/// region as their only subject.
		/// </summary>
		private IAction IA_basic_CreateInitialState20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",60);
			ActionInitializer ai=new ActionInitializer("$create_initial_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			// The initial pseudostate uses the colour-aware action, given Consts.Version and the
			// pair Color.Black and Color.Empty; the junction factory passes the same values.
			return new BaseCreateNodeActionWithSpecColors(ai,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.Version,Color.Black,Color.Empty);
		}
		private IAction IA_basic_CreateFinalState20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",70);
			ActionInitializer ai=new ActionInitializer("$create_final_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new BaseCreateNodeAction(ai,Consts.TYPE_FINAL);
		}
		private IAction IA_basic_CreateTerminate()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",80);
			ActionInitializer ai=new ActionInitializer("$create_terminate_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_TERMINATE);
		}
		private IAction IA_basic_CreateShallowHistory20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",90);
			ActionInitializer ai=new ActionInitializer("$create_shallow_history_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY);
		}
		private IAction IA_basic_CreateDeepHistory20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",100);
			ActionInitializer ai=new ActionInitializer("$create_deep_history_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY);
		}
		/// <summary>
		/// Join is defined before fork but registered after it, and its descriptor value of 120
		/// follows the fork's 110. Both use ForkJoinCreateAction, which is told which of the two
		/// pseudostate types to create.
		/// </summary>
		private IAction IA_basic_CreateJoin20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",120);
			ActionInitializer ai=new ActionInitializer("$create_join_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new ForkJoinCreateAction(ai,Consts.TYPE_PSEUDOSTATE_JOIN);
		}
		private IAction IA_basic_CreateFork20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",110);
			ActionInitializer ai=new ActionInitializer("$create_fork_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new ForkJoinCreateAction(ai,Consts.TYPE_PSEUDOSTATE_FORK);
		}
		private IAction IA_basic_CreateChoice20()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",125);
			ActionInitializer ai=new ActionInitializer("$create_choice_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new BaseCreateNodeAction(ai,Consts.TYPE_PSEUDOSTATE_CHOICE);
		}
		private IAction IA_basic_CreateJunction20()
		{
			// The value 127 places the junction between choice at 125 and the transition link at
			// 130.
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",127);
			ActionInitializer ai=new ActionInitializer("$create_junction_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			ai.UseAreas.Add(ActionUseArea.InMainMenu);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			ai.Subjects.Add(Consts.TYPE_REGION);
			return new BaseCreateNodeActionWithSpecColors(ai,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.Version,Color.Black,Color.Empty);
		}
		#endregion Simple create node actions
		/// <summary>
		/// Unlike the other factories, this one appears only in the new-diagram dialog, under the
		/// create-other-diagram group. It creates a diagram of Consts.DIAGRAM_TYPE inside a
		/// namespace or project.
		/// </summary>
		private IAction IA_basic_CreateStateChart20Diagram()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_other_diagram",115);
			ActionInitializer ai=new ActionInitializer("$create_statechart_diagram_20",ActionKind.NodeOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InNewDiagramDialog);
			ai.Subjects.Add(Consts.TYPE_NAMESPACE20);
			ai.Subjects.Add(Consts.TYPE_PROJECT);
			return new CreateUml20DiagramAction(ai,Consts.DIAGRAM_TYPE);
		}
		/// <summary>
		/// The only link-oriented action. It adds no subjects, is shown only in the diagram context
		/// menu of this diagram type, and creates a LINK_TYPE_TRANSITION20 link.
		/// </summary>
		private IAction IA_basic_CreateTransition20Link()
		{
			ActionUIDescriptor ui=new ActionUIDescriptor("$diagram.basic.create_new",130);
			ActionInitializer ai=new ActionInitializer("$create_transition_link_20",ActionKind.LinkOriented,ui);
			ai.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			ai.Diagrams.Add(Consts.DIAGRAM_TYPE);
			return new BaseCreateLinkAction(ai,Consts.LINK_TYPE_TRANSITION20);
		}
		/// <summary>
		/// Each ActionInfo pairs an action id with the element types it covers. The lists are built
		/// from a core of state, state machine, final and twelve pseudostate types. They differ
		/// mainly in whether they add the internal transition, the region, the transition link and
		/// the diagram type.
		/// </summary>
		private void RegisterActionInfo()
		{
			// Eighteen types: every node type including internal transition and region, plus the
			// diagram type, but not the transition link.
			ICollection cut=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_INTERNAL_TRANSITION20,Consts.TYPE_REGION,Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo(StandardAction.CUT,cut,null));
			// copy is the same array instance as cut, and so is editLabel further down, so a
			// change to that array affects all the actions that use it.
			ICollection copy=cut;
			AddActionInfo(new ActionInfo(StandardAction.COPY,copy,null));
			// Seventeen types: the cut list without the internal transition.
			ICollection paste=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION,Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo(StandardAction.PASTE,paste,null));
			// Nineteen types: the cut list plus the transition link. editCustomProperties and
			// selectElementInModelView below reuse this very array.
			ICollection delete=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_INTERNAL_TRANSITION20,Consts.TYPE_REGION,Consts.LINK_TYPE_TRANSITION20,Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo(StandardAction.DELETE,delete,null));
			// Holds the same seventeen entries as paste, in a separate array.
			ICollection deleteFromView=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION,Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo(DiagramAction.DELETE_FROM_VIEW,deleteFromView,null));
			// Sixteen types: no internal transition and no region, but the diagram type is kept.
			ICollection addNewItem=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo("$add_newitem",addNewItem,null));
			// Holds the same entries as paste. It is registered further down for both
			// ADD_AS_SHORTCUT and NAVIGATE_TO_ELEMENT.
			ICollection addAsShortcut=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION,Consts.DIAGRAM_TYPE};
			// Shortcuts can be pasted only onto the diagram type itself, through the two-argument
			// form that takes a single type.
			AddActionInfo(new ActionInfo(DiagramAction.PASTE_SHORTCUT,Consts.DIAGRAM_TYPE));
			// CREATE_NOTE is registered twice: here with the diagram type in both array arguments,
			// and two lines below for a region through the single-type form. CREATE_NOTE_LINK
			// passes null as its first list and the diagram type only as its second.
			AddActionInfo(new ActionInfo(DiagramCreateAction.CREATE_NOTE,new string[]{Consts.DIAGRAM_TYPE},new string[]{Consts.DIAGRAM_TYPE}));
			AddActionInfo(new ActionInfo(DiagramCreateAction.CREATE_NOTE_LINK,null,new string[]{Consts.DIAGRAM_TYPE}));
			AddActionInfo(new ActionInfo(DiagramCreateAction.CREATE_NOTE,Consts.TYPE_REGION));
			AddActionInfo(new ActionInfo(StandardAction.ADD_AS_SHORTCUT,addAsShortcut,null));
			AddActionInfo(new ActionInfo(DiagramAction.NAVIGATE_TO_ELEMENT,addAsShortcut,null));
			// Only diagrams of this type can be opened through this provider.
			ICollection openDiagram=new string[]{Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo(StandardAction.OPEN_DIAGRAM,openDiagram,null));
			// Eighteen types: the delete list without the diagram type, that is nodes, region and
			// transition link. renameElement and hide repeat these entries in their own arrays,
			// while the diagram gets RENAME_DIAGRAM instead.
			ICollection showElementsOnDiagram=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_INTERNAL_TRANSITION20,Consts.TYPE_REGION,Consts.LINK_TYPE_TRANSITION20};
			AddActionInfo(new ActionInfo(StandardAction.SHOW_ELEMENT_ON_DIAGRAM,showElementsOnDiagram,null));
			ICollection renameElement=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_INTERNAL_TRANSITION20,Consts.TYPE_REGION,Consts.LINK_TYPE_TRANSITION20};
			AddActionInfo(new ActionInfo(StandardAction.RENAME_ELEMENT,renameElement,null));
			AddActionInfo(new ActionInfo(StandardAction.RENAME_DIAGRAM,Consts.DIAGRAM_TYPE));
			AddActionInfo(new ActionInfo(DiagramAction.UPDATE_DIAGRAM,Consts.DIAGRAM_TYPE));
			// Both this and selectElementInModelView alias the delete array, so they cover the
			// same nineteen types.
			ICollection editCustomProperties=delete;
			AddActionInfo(new ActionInfo(ElementAction.EDIT_CUSTOM_PROPERTIES,editCustomProperties,null));
			ICollection selectElementInModelView=delete;
			AddActionInfo(new ActionInfo(StandardAction.SELECT_ELEMENT_IN_MODEL_VIEW,selectElementInModelView,null));
			AddActionInfo(new ActionInfo(DiagramAction.SELECT_ALL,Consts.DIAGRAM_TYPE));
			// hide is declared as string[] and passed through the two-argument constructor;
			// show_hide below adds the diagram type to the same entries.
			string[] hide=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_INTERNAL_TRANSITION20,Consts.TYPE_REGION,Consts.LINK_TYPE_TRANSITION20};
			AddActionInfo(new ActionInfo(DiagramAction.HIDE,hide));
			string[] show_hide=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_INTERNAL_TRANSITION20,Consts.TYPE_REGION,Consts.LINK_TYPE_TRANSITION20,Consts.DIAGRAM_TYPE};
			AddActionInfo(new ActionInfo("$show_hide",show_hide));
			// Alias of cut, shared by the three hyperlink action ids.
			ICollection editLabel=cut;
			AddActionInfo(new ActionInfo("$hyperlinks",editLabel,null));
			AddActionInfo(new ActionInfo("$hyperlinks.dynamic",editLabel,null));
			AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram",editLabel,null));
			// Alignment, partial layout and inner layout each use a ten-type list: state, state
			// machine, final, initial, join, fork, junction, choice, terminate and region.
			// Histories, entry and exit points, their references and internal transitions are left
			// out.
			RegisterAlignmentActions(new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION});
			ICollection analysisDoPartialLayout=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION};
			AddActionInfo(new ActionInfo(DiagramAction.DO_PARTIAL_LAYOUT,analysisDoPartialLayout,null));
			ICollection analysisDoInnerLayout=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION};
			AddActionInfo(new ActionInfo("$layout_inner_substructure",analysisDoInnerLayout,null));
			// The same ten types plus the transition link.
			ICollection doDissectLinks=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION,Consts.LINK_TYPE_TRANSITION20};
			AddActionInfo(new ActionInfo("$arrange_links",doDissectLinks,null));
			// Sixteen types: the paste list without the diagram type.
			string[] optSelSize=new string[]{Consts.TYPE_STATE,Consts.TYPE_STATE_MACHINE,Consts.TYPE_FINAL,Consts.TYPE_PSEUDOSTATE_INITIAL,Consts.TYPE_PSEUDOSTATE_DEEP_HISTORY,Consts.TYPE_PSEUDOSTATE_SHALLOW_HISTORY,Consts.TYPE_PSEUDOSTATE_JOIN,Consts.TYPE_PSEUDOSTATE_FORK,Consts.TYPE_PSEUDOSTATE_JUNCTION,Consts.TYPE_PSEUDOSTATE_CHOICE,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT,Consts.TYPE_PSEUDOSTATE_EXIT_POINT,Consts.TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE,Consts.TYPE_PSEUDOSTATE_TERMINATE,Consts.TYPE_REGION};
			AddActionInfo(new ActionInfo("$optimize_selected_size",optSelSize));
			// Holds only the transition link; it is used for routing a single link and deleting a
			// link point.
			string[] optSel=new string[]{Consts.LINK_TYPE_TRANSITION20};
			AddActionInfo(new ActionInfo("$do_route_sel_links",optSelSize));
			AddActionInfo(new ActionInfo(DiagramAction.DO_ROUTE_LINK,optSel));
			AddActionInfo(new ActionInfo(DiagramAction.DELETE_LINK_POINT,optSel));
		}
		#endregion Action definition registry
		#region Cosntants
		/// <summary>
		/// Holds the id suffix of the one action group. Its only constructor is private and takes
		/// an unused string, so the class serves purely as a constant holder.
		/// </summary>
		private class GenActionGroups
		{
			#region Constructors
			private GenActionGroups(string dummy){}
			#endregion Constructors
			/// <summary>
			/// Stored without the leading "$". RegisterActionGroups adds it for the group id and
			/// uses the bare value in the resource key.
			/// </summary>
			public const string ELEMENTS="diagram.state_machine20.elements";
		}
		/// <summary>
		/// Follows the same constant-holder pattern as GenActionGroups.
		/// </summary>
		private class GenToolbarGroups
		{
			#region Constructors
			private GenToolbarGroups(string dummy){}
			#endregion Constructors
			/// <summary>
			/// Unlike GenActionGroups.ELEMENTS, this value already begins with "$" and is passed to
			/// the ActionGroup constructor as is.
			/// </summary>
			public const string ELEMENTS="$diagram.elements";
		}
		#endregion Cosntants
	}
}
