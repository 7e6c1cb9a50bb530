namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Actions
{
	/// <summary>
	/// The state chart 2.0 diagram kind, element kinds and profile the action provider names (in
	/// no file before; written from its callers, with the metaclasses and registration classes the
	/// module's diagram, model and resource providers register).
	/// </summary>
	internal class Consts
	{
		internal const string DIAGRAM_TYPE = "StateDiagram20";
		internal const string Version = "uml20";
		internal const string TYPE_PROJECT = "Project";
		internal const string TYPE_NAMESPACE20 = "rc:design:Namespace20";
		internal const string TYPE_STATE_MACHINE = "StateMachine";
		internal const string TYPE_STATE = "State20";
		internal const string TYPE_REGION = "Region20";
		internal const string TYPE_FINAL = "FinalState20";
		internal const string TYPE_INTERNAL_TRANSITION20 = "InternalTransition20";
		internal const string TYPE_PSEUDOSTATE_INITIAL = "rc:pseudostate:initial";
		internal const string TYPE_PSEUDOSTATE_DEEP_HISTORY = "rc:pseudostate:deephistory";
		internal const string TYPE_PSEUDOSTATE_SHALLOW_HISTORY = "rc:pseudostate:shallowhistory";
		internal const string TYPE_PSEUDOSTATE_JOIN = "rc:pseudostate:join";
		internal const string TYPE_PSEUDOSTATE_FORK = "rc:pseudostate:fork";
		internal const string TYPE_PSEUDOSTATE_JUNCTION = "rc:pseudostate:junction";
		internal const string TYPE_PSEUDOSTATE_CHOICE = "rc:pseudostate:choice";
		internal const string TYPE_PSEUDOSTATE_ENTRY_POINT = "rc:pseudostate:entryPoint";
		internal const string TYPE_PSEUDOSTATE_EXIT_POINT = "rc:pseudostate:exitPoint";
		internal const string TYPE_PSEUDOSTATE_TERMINATE = "rc:pseudostate:terminate";
		internal const string TYPE_PSEUDOSTATE_ENTRY_POINT_REFERENCE = "rc:cpreference:entryPoint";
		internal const string TYPE_PSEUDOSTATE_EXIT_POINT_REFERENCE = "rc:cpreference:exitPoint";
		internal const string LINK_TYPE_TRANSITION20 = "TransitionLink20";
	}
}
