/*
 * Internal integer priorities for fourteen entries, one per constant in
 * ActivityDiagramToolboxAction. Node entries run from 10 to 26 in steps of 2, then forks, swimlane
 * and links run from 55 to 75 in steps of 5. No value repeats.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Actions {
	internal struct ActivityDiagramToolbarPriorities {
		public const int CREATE_ACTIVITY = 10;
		public const int CREATE_DECISION = 12;
		public const int CREATE_SIGNAL_RECEIPT = 14;
		public const int CREATE_SIGNAL_SEND = 16;
		public const int CREATE_STATE = 18;
		public const int CREATE_START = 20;
		public const int CREATE_END = 22;
		public const int CREATE_HISTORY = 24;
		public const int CREATE_OBJECT = 26;
		public const int CREATE_HFORK = 55;
		public const int CREATE_VFORK = 60;
		public const int CREATE_SWIMLANE = 65;
		public const int CREATE_TRANSITION_LINK = 70;
		public const int CREATE_OBJECTFLOW_LINK = 75;
	}
}
