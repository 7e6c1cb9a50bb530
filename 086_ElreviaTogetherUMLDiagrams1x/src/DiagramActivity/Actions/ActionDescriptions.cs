/*
 * Internal string keys for activity diagram creation commands, each 'action_description_create_'
 * plus a suffix. This struct shares its name with types in the component and deployment
 * namespaces, and each namespace holds its own separate type.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Actions {
	internal struct ActionDescriptions {
		public const string CREATE_ACTIVITY = "action_description_create_activity";
		public const string CREATE_DECISION = "action_description_create_decision";
		public const string CREATE_SIGNAL_RECEIPT = "action_description_create_signal_receipt";
		public const string CREATE_SIGNAL_SEND = "action_description_create_signal_send";
		public const string CREATE_SWIMLANE = "action_description_create_swimline";
		public const string CREATE_OBJECTFLOW_LINK = "action_description_create_objectflow_link";
		public const string CREATE_ACTIVITY_DIAGRAM = "action_description_create_activity_diagram";
	}
}
