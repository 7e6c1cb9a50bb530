/*
 * Declares the store behind a graph. Vertices and edges are added with a bool result, found by
 * GraphElementId, counted, listed by iterators over objects or over ids, and checked for
 * membership. For a vertex id it gives incident, incoming and outgoing edges, incident vertices
 * and children as lists. substituteEdge puts one edge in place of another, and deleteStar takes a
 * vertex id together with a caller-supplied list and returns bool.
 */
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface GraphStructure
	{
		
		bool addVertex(com.tormera.modules.nlayout.graph.Vertex vertex);

		bool addEdge(com.tormera.modules.nlayout.graph.Edge edge);

		bool substituteEdge(com.tormera.modules.nlayout.graph.Edge edge, com.tormera.modules.nlayout.graph.Edge substitue);

		com.tormera.modules.nlayout.graph.Vertex getVertex();

		com.tormera.modules.nlayout.graph.Vertex getVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		com.tormera.modules.nlayout.graph.Edge getEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

        java.util.List getIncidentEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

        java.util.List getIncomingEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

        java.util.List getOutgoingEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

        java.util.List getIncidentVertices(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

        java.util.List getChildren(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

        bool deleteStar(com.tormera.modules.nlayout.identification.GraphElementId vertexId, java.util.List removedElements);

		bool isEmpty();

		int getVerticesAmount();

		int getEdgesAmount();

        java.util.Iterator verticesIds();

        java.util.Iterator vertices();

        java.util.Iterator edgesIds();

        java.util.Iterator edges();

		bool containsVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		bool containsEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId);
	}
}
