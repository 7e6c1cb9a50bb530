/*
 * Hands out new Traverse objects and the TraversalCenter that builds and applies traversals.
 */
namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface TraversalFactory
	{
		
		com.tormera.modules.nlayout.graph.structure.Traverse createTraverse();
		
		com.tormera.modules.nlayout.graph.structure.TraversalCenter getTraversalCenter();
		
	}
}
