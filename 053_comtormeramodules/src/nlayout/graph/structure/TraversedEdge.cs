/*
 * Wraps an Edge met during a traversal, adding getEdge to the element and id accessors of
 * TraversedGraphElement.
 */
namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/structure/TraversedGraphElement;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface TraversedEdge:com.tormera.modules.nlayout.graph.structure.TraversedGraphElement
	{
		com.tormera.modules.nlayout.graph.Edge getEdge();
	}
}
