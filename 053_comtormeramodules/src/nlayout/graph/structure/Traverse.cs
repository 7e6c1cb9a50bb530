/*
 * Declares the result of a traversal. Vertices and edges are attached one at a time as traversed
 * wrappers, then read back through iterators, either separately or together, with an optional
 * order flag.
 */
namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface Traverse
	{
		
		/// <summary>
		/// Values for the traversalOrder argument of the iterators below.
		/// </summary>
		public const bool POST_ORDER = true;
		
		public const bool PRE_ORDER = false;
		
		void  attachVertexToProcess(com.tormera.modules.nlayout.graph.structure.TraversedVertex tVertex);
		
		void  attachEdgeToProcees(com.tormera.modules.nlayout.graph.structure.TraversedEdge tEdge);
		
		void  attachGraphElementToProcess(com.tormera.modules.nlayout.graph.structure.TraversedGraphElement tElement);

        java.util.Iterator verticesIterator();

        java.util.Iterator edgesIterator();

        java.util.Iterator verticesIterator(bool traversalOrder);

        java.util.Iterator edgesIterator(bool traversalOrder);

        java.util.Iterator iterator();
	}
}
