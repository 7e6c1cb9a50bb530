/*
 * Defines the activity-diagram module's descriptor and the metaclass name strings used across its
 * images, viewmaps and performers. The parameterless constructor passes the diagram type name to
 * the shared diagram metadata base, and the constants let other code refer to each element kind by
 * a single string.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
    public class DiagramActivityData: DiagramMetaData
    {    
        // The metaclasses of the module's elements, as its images, viewmaps and performers name them.
        public const string ACTIVITY_METACLASS = "Activity";
        public const string DECISION_METACLASS = "Decision";
        public const string ACCEPT_SIGNAL_ACTION_METACLASS = "Signal Receipt";
        public const string SEND_SIGNAL_ACTION_METACLASS = "Signal Sending";
        public const string SWIMLANE_METACLASS = "Swimlane";
        public const string OBJECT_FLOW_METACLASS = "Object Flow";
        public const string STATE_METACLASS = "State";
        public const string START_STATE_METACLASS = "Start State";
        public const string END_METACLASS = "End State";
        public const string HISTORY_METACLASS = "History";
        public const string SYNCHRONIZATION_METACLASS = "Synchronization Bar";
        public const string TRANSITION_METACLASS = "Transition";
        /// <summary>
        /// The values "Internal Transition" and "Deferred Event" also appear as literal compartment
        /// names in ActivityShape, so editing them here does not change those literals.
        /// </summary>
        public const string INTERNAL_TRANSITION_METACLASS = "Internal Transition";
        public const string DEFERRED_EVENT_METACLASS = "Deferred Event";
        public const string OBJECT_METACLASS = "Object";
        public const string STICKY_NOTE_METACLASS = "Note";
        public const string NOTE_LINK_METACLASS = "Note Link";

        /// <summary>
        /// Both base arguments are the same string, which is also the metaclass key
        /// ActivityPropertyProvider uses to register the diagram-level property list.
        /// </summary>
        public DiagramActivityData()
            :base("Activity Diagram",
                  "Activity Diagram")
        {
        }
    }
    
}
