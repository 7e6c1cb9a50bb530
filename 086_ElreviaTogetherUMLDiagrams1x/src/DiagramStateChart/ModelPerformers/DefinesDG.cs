namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	/// <summary>
	/// The state chart module's names: metaclasses, shapes, the containers it adds its elements
	/// to, the performer kinds and properties it registers for, its view options and its image
	/// styles. The values are the ones the module's metadata, shapes and performers and the other
	/// diagram modules use for the same things.
	/// </summary>
	public class DefinesDG
	{
		public const string MODULE_ID = "Module.Diagram.StateChart";

		// containers
		public const string GROUP_PROJECT = "Category_Project";
		public const string METAFILE_PROJECT = "mf:Project";
		public const string MET_PROJECT = "Project";
		public const string METAFILE_NAMESPACE = "mf:Namespace";
		public const string METAFILE_NAMESPACE_D = "mf:design:Namespace";
		public const string METARC_NAMESPACE = "rc:Namespace";
		public const string METARC_NAMESPACE_D = "rc:design:Namespace";
		public const string MET_PACKAGE = "Package";

		// metaclasses
		public const string MET_STATE = "State";
		public const string MET_START_STATE = "Start State";
		public const string MET_END = "End State";
		public const string MET_HISTORY = "History";
		public const string MET_SYNC_BAR = "Synchronization Bar";
		public const string MET_TRANSITION = "Transition";
		public const string MET_INTERNAL_TRANSITION = "Internal Transition";
		public const string MET_DEFERRED_EVENT = "Deferred Event";
		public const string MET_OBJECT = "Object";
		public const string MET_NOTE = "Note";
		public const string MET_LINK_NOTE = "Note Link";
		public const string METATYPE_STATE = MET_STATE;
		public const string METATYPE_START = MET_START_STATE;
		public const string METATYPE_END = MET_END;

		// shapes: each element's viewmap and images go under its metaclass
		public const string SHAPE_STATECHART_DIAGRAM = "State Diagram";
		public const string SHAPE_STATE = MET_STATE;
		public const string SHAPE_START_STATE = MET_START_STATE;
		public const string SHAPE_END_STATE = MET_END;
		public const string SHAPE_HISTORY = MET_HISTORY;
		public const string SHAPE_SYNCCHRONIZATION_BAR = MET_SYNC_BAR;
		public const string SHAPE_TRANSITION = MET_TRANSITION;
		public const string SHAPE_INTERNAL_TRANSITION = MET_INTERNAL_TRANSITION;
		public const string SHAPE_DEFERRED_EVENT = MET_DEFERRED_EVENT;

		// image styles (081's image registry: style, then metaclass)
		public const string MENU_ID_LARGE_TRANSP = "TransparentLarge";
		public const string MENU_ID_SMALL_TURQUOISE = "GreenSmall";
		public const string MENU_ID_SMALL_TRANSP = "TransparentSmall";

		// performer kinds (023's PerformerCategory)
		public const string ACT_CREATE = "Create";
		public const string CHANGE_PROPERTY = "CProperty";
		public const string REFERENCE_PROPERTY = "ReferenceProperty";
		public const string CHILD_REFERENCE_PROPERTIES = "ChildReferences";

		// properties
		public const string PROP_NAME_NAME = "$name";
		public const string BACKGROUND_COLOR = "background_color";
		public const string ORIENTATION_PROPERTY = "$orientation";
		public const string ORIENTATION_PROPERTY_VERTICAL = "vertical";
		public const string ORIENTATION_PROPERTY_HORIZONTAL = "horizontal";
		public const string PROP_EVENT_NAME = "$event_name";
		public const string PROP_EVENT_ARGUMENTS = "$event_arguments";
		public const string PROP_GUARD_CONDITION = "$guard_condition";
		public const string PROP_ACTION_EXPRESSION = "$action_expression";
		public const string PROP_SEND_CLAUSE = "$send_clause";
		public const string PROP_SEND_TIME = "$send_time";
		public const string PROP_RECEIVE_TIME = "$receive_time";
		public const string PROP_CONSTRAINT = "$constraint";
		public const string PROP_STEREOTYPE = "@stereotype";

		// view options that show or hide a transition's labels, and the labels (satellites) they hide
		public const string OPT_SWITCH_VIEW_SEND_TIME = "ViewManag.ShowSendTime";
		public const string OPT_SWITCH_VIEW_RECEIVE_TIME = "ViewManag.ShowReceiveTime";
		public const string OPT_SWITCH_VIEW_EVENT_NAME = "ViewManag.ShowEventName";
		public const string OPT_SWITCH_VIEW_CONSTRAINT = "ViewManag.ShowConstraint";
		public const string SATELLITE_NAME_VIEW_SEND_TIME = PROP_SEND_TIME;
		public const string SATELLITE_NAME_VIEW_RECEIVE_TIME = PROP_RECEIVE_TIME;
		public const string SATELLITE_NAME_VIEW_EVENT_NAME = PROP_EVENT_NAME;
		public const string SATELLITE_NAME_VIEW_CONSTRAINT = PROP_CONSTRAINT;
	}
}
