/*
 * Holds trees keyed by the id of each tree's entry vertex, the key that getTree takes and that
 * getEntryVerticesIds iterates.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface Forest
	{
		void addTree(com.tormera.modules.nlayout.graph.Tree tree);

		com.tormera.modules.nlayout.graph.Tree getTree(com.tormera.modules.nlayout.identification.GraphElementId entryVertexId);

		java.util.Iterator getEntryVerticesIds();
	}
}
