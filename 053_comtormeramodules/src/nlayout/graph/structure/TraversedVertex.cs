/*
 * Wraps a Vertex visited by a traversal and marks whether it is a start or a leaf. It also links
 * to a predecessor and a successor, so a traversal path can be followed either way by chaining
 * getSuccessor or getPredecessor.
 */
namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/structure/TraversedGraphElement;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface TraversedVertex:com.tormera.modules.nlayout.graph.structure.TraversedGraphElement
	{
		com.tormera.modules.nlayout.graph.Vertex getVertex();
		
		bool isStart();
		
		bool isLeaf();
		
		com.tormera.modules.nlayout.graph.structure.TraversedVertex getSuccessor();
		
		void  setSuccessor(com.tormera.modules.nlayout.graph.structure.TraversedVertex successor);
		
		com.tormera.modules.nlayout.graph.structure.TraversedVertex getPredecessor();
		
		void  setPredecessor(com.tormera.modules.nlayout.graph.structure.TraversedVertex predecessor);
	}
}
