/*
 * Declares what an Activity node may contain and link to: internal transitions and deferred events
 * as children, Transition links to eight node kinds, Object Flow links to Object nodes, note links
 * to sticky notes, and a Transition self link.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class ActivityData : NodeMetaData
    {

        public ActivityData() : base(DiagramActivityData.ACTIVITY_METACLASS, DiagramActivityData.ACTIVITY_METACLASS)
        {
            this.addChild(DiagramActivityData.INTERNAL_TRANSITION_METACLASS);
            this.addChild(DiagramActivityData.DEFERRED_EVENT_METACLASS);
            // Start nodes are not a Transition target, and neither is Object, which is reached by
            // Object Flow instead.
            this.addOutgoing(DiagramActivityData.TRANSITION_METACLASS,
                DiagramActivityData.STATE_METACLASS,
                DiagramActivityData.ACTIVITY_METACLASS,
                DiagramActivityData.DECISION_METACLASS,
                DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS, 
                DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS, 
                DiagramActivityData.HISTORY_METACLASS,
                DiagramActivityData.END_METACLASS, 
                DiagramActivityData.SYNCHRONIZATION_METACLASS);
            this.addOutgoing(DiagramActivityData.OBJECT_FLOW_METACLASS,
                             DiagramActivityData.OBJECT_METACLASS);

            this.addOutgoing(DiagramActivityData.NOTE_LINK_METACLASS,
                DiagramActivityData.STICKY_NOTE_METACLASS);

            // Transition is also registered as a self link.
            this.addSelfLink(DiagramActivityData.TRANSITION_METACLASS);
        }
    }
}
