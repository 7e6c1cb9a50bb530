/*
 * Stores vertex and edge info records apart from live graph elements, with removal by id,
 * emptiness and containment checks, and an iterator of vertex infos ordered by hierarchy;
 * LayoutRequest uses one for created elements.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface InfoStore
	{
		void addVertexInfo(com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo);

		void addEdgeInfo(com.tormera.modules.nlayout.graph.Edge.Info edgeInfo);

		void removeVertexInfo(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		void removeEdgeInfo(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		java.util.Iterator vertexInfos();

		java.util.Iterator edgeInfos();

		bool thereIsNoEdgeInfo();

		bool thereIsNoVertexInfo();

		bool containsInfoForVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		bool containsInfoForEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		java.util.Iterator getVerticesInfosAccordingToHierarchy();
	}
}
