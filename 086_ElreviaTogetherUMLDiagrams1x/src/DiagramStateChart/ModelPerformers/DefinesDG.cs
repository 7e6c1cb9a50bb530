namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	/// <summary>
	/// The state chart module's names: metaclasses, shapes, the containers it adds its elements
	/// to, the performer kinds and properties it registers for, and its image styles. The values
	/// are the ones the module's metadata and the other diagram modules use for the same things.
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
	}
}
