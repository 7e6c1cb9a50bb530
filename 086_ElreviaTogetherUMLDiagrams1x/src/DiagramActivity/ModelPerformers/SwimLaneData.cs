/*
 * Lets a swimlane hold ten activity element kinds as children and link out only by note link to
 * sticky notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class SwimLaneData : NodeMetaData
    {
        public SwimLaneData() : base(DiagramActivityData.SWIMLANE_METACLASS, DiagramActivityData.SWIMLANE_METACLASS)
        {
            // The package list minus Swimlane itself, so this metadata does not let swimlanes
            // nest; History, internal transitions and deferred events are also absent.
            this.addChild(DiagramActivityData.ACTIVITY_METACLASS);
            this.addChild(DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS);
            this.addChild(DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS);
            this.addChild(DiagramActivityData.DECISION_METACLASS);
            this.addChild(DiagramActivityData.STATE_METACLASS);
            this.addChild(DiagramActivityData.START_STATE_METACLASS);
            this.addChild(DiagramActivityData.END_METACLASS);
            this.addChild(DiagramActivityData.SYNCHRONIZATION_METACLASS);
            this.addChild(DiagramActivityData.OBJECT_METACLASS);
            this.addChild(DiagramActivityData.STICKY_NOTE_METACLASS);

            // No Transition or Object Flow is registered as leaving a swimlane.
            this.addOutgoing(DiagramActivityData.NOTE_LINK_METACLASS,
                DiagramActivityData.STICKY_NOTE_METACLASS);
        }
    }
}
