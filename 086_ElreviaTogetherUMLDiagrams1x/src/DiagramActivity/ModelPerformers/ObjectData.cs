/*
 * Declares an Object node's links: Object Flow to signal receipts, activities and synchronization
 * nodes, and note links to sticky notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class ObjectData : NodeMetaData
    {
        public ObjectData() : base(DiagramActivityData.OBJECT_METACLASS, DiagramActivityData.OBJECT_METACLASS)
        {

            // Activity also registers Object Flow toward Object, so flows between the two are
            // registered in both directions.
            this.addOutgoing(DiagramActivityData.OBJECT_FLOW_METACLASS,
                             DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS,
                             DiagramActivityData.ACTIVITY_METACLASS,
                             DiagramActivityData.SYNCHRONIZATION_METACLASS);

            this.addOutgoing(DiagramActivityData.NOTE_LINK_METACLASS,
                DiagramActivityData.STICKY_NOTE_METACLASS);
        }
    }
}
