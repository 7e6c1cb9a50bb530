/*
 * Names the strings shared by the diagram model code: diagram file extensions with their display
 * metaclass names, XML element and attribute names, and property keys in two forms. One form uses
 * a combined bounds string and separate link anchor strings; the other uses separate Top, Left,
 * Width and Height values and a single LinkPoints list.
 */
namespace Elrevia.Together.DesignModel.DSModel.unified
{
	public struct Constants
	{
		public struct DiagramFileExtension
		{
			public const string PACKAGE_DIAGRAM = "txvpck";
			public const string CLASS_DIAGRAM = "txvcls";
			public const string ACTIVITY_DIAGRAM = "txvact";
			public const string INTERACTION_DIAGRAM = "txvint";
			public const string COMPONENT_DIAGRAM = "txvcmp";
			public const string DEPLOYMENT_DIAGRAM = "txvdpl";
			public const string STATE_DIAGRAM = "txvstc";
			public const string USE_CASE_DIAGRAM = "txvuse";

			/// <summary>
			/// Entries are in the same order as ALL_DIAGRAM_METACLASSES, so one index pairs an
			/// extension with its name; for example, index 1 pairs txvcls with Class Diagram. A new
			/// diagram type must be added to both arrays at the same position.
			/// </summary>
			public static string[] ALL_EXTENSIONS = new string[]{
				PACKAGE_DIAGRAM,
				CLASS_DIAGRAM,
				ACTIVITY_DIAGRAM,
				INTERACTION_DIAGRAM,
				COMPONENT_DIAGRAM,
				DEPLOYMENT_DIAGRAM,
				STATE_DIAGRAM,
				USE_CASE_DIAGRAM};

			public static string[] ALL_DIAGRAM_METACLASSES = new string[]{
				"Package Diagram",
				"Class Diagram",
				"Activity Diagram",
				"Interaction Diagram",
				"Component Diagram",
				"Deployment Diagram",
				"State Diagram",
				"Use Case Diagram"};
		}
		public const string XML_NODE_NODESET = "nodeSet";
		public const string XML_NODE_VIEW = "view";
		public const string XML_NODE_NODE = "node";
		public const string XML_NODE_LINK = "link";
		public const string XML_NODE_PARTICIPANT = "participant";
		public const string XML_NODE_PROPERTY = "property";
		public const string XML_NODE_REFERENCE = "reference";

		public struct Attribute
		{
			public const string UIN = "uin";
			public const string REFERENCED_UIN = "referencedUin";
			public const string PARTICIPANT_UIN = "participantUin";
			public const string PARTICIPANT_ROLE = "role";
		}
		public struct Property
		{
			public const string NAME = "name";
			public const string VALUE = "value";
		}

		public struct PropertyName
		{
			public const string BOUNDS = "bounds";
			public const string USER_BOUNDS = "bounds_setted_by_user";
			public const string NAME = "$name";
			public const string METACLASS = "$metaclass";
			public const string SHORTCUT_REFERENCE = "$shortcutReference";
			public const string IMPORTED = "$imported";
			public const string LINK_SOURCE_ANCHOR = "sourceAnchor";
			public const string LINK_TARGET_ANCHOR = "targetAnchor";
			public const string LINK_BENDPOINTS = "bendpoints";
		}


		/// <summary>
		/// PositionsTranslator reads and writes the Left, Top, Width and Height keys to build or
		/// split a comma-separated bounds string in left, top, width, height order.
		/// </summary>
		public struct DSPropertyName
		{
			public const string TOP = "Top";
			public const string LEFT = "Left";
			public const string WIDTH = "Width";
			public const string HEIGHT = "Height";
			public const string LINKPOINTS = "LinkPoints";
			public const string PERSISTENT_UID = "$persistendUid";
		}
	}
}
