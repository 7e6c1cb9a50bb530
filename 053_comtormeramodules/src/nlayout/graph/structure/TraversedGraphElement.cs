/*
 * Wraps a GraphElement visited by a traversal, with a setter to replace the element and an
 * accessor for its GraphElementId.
 */
namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface TraversedGraphElement
	{
		com.tormera.modules.nlayout.graph.GraphElement getGraphElement();
		
		void  setGraphElement(com.tormera.modules.nlayout.graph.GraphElement element);
		
		com.tormera.modules.nlayout.identification.GraphElementId getId();
	}
}
