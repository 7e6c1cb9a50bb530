/*
 * An End node links out only by note link to sticky notes; it registers no outgoing Transition and
 * no children.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class EndData : NodeMetaData
    {
        public EndData() : base(DiagramActivityData.END_METACLASS, DiagramActivityData.END_METACLASS)
        {

            this.addOutgoing(DiagramActivityData.NOTE_LINK_METACLASS,
                DiagramActivityData.STICKY_NOTE_METACLASS);
        }
    }
}
