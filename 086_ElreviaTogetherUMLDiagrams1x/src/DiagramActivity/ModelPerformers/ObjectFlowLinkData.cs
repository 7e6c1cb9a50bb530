/*
 * Registers the Object Flow link metaclass; which nodes it joins is set by addOutgoing calls in
 * the node data classes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class ObjectFlowLinkData : LinkMetaData
    {
        public ObjectFlowLinkData()
            : base(DiagramActivityData.OBJECT_FLOW_METACLASS, DiagramActivityData.OBJECT_FLOW_METACLASS)
        {

        }
    }
}
