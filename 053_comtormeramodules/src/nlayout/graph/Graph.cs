/*
 * A graph that is itself a Vertex, so one graph can sit inside another. It adds and removes
 * vertices and edges, answers incidence and degree queries by element id, iterates over ids or
 * elements, and holds an IdGenerator.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/Vertex;")]
	public interface Graph : com.tormera.modules.nlayout.graph.Vertex
	{
		/// <summary>
		/// The add methods return a bool, so a caller can tell a rejected element from an accepted
		/// one; the dummy variants are separate entry points for vertices and edges.
		/// </summary>
		bool addVertex(com.tormera.modules.nlayout.graph.Vertex vertex);

		bool addDummyVertex(com.tormera.modules.nlayout.graph.Vertex vertex);

		bool addEdge(com.tormera.modules.nlayout.graph.Edge edge);

		bool addDummyEdge(com.tormera.modules.nlayout.graph.Edge edge);

		bool substituteEdge(com.tormera.modules.nlayout.graph.Edge edge, com.tormera.modules.nlayout.graph.Edge substitute);

		/// <summary>
		/// Takes a caller-supplied list named removedElements to receive results, in addition to
		/// the bool return.
		/// </summary>
		bool deleteStar(com.tormera.modules.nlayout.identification.GraphElementId graphElementId, java.util.List removedElements);

		com.tormera.modules.nlayout.graph.Vertex getVertex();

		com.tormera.modules.nlayout.graph.Vertex getVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		com.tormera.modules.nlayout.graph.Edge getEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		com.tormera.modules.nlayout.graph.GraphElement getElement(com.tormera.modules.nlayout.identification.GraphElementId graphElementId);

		/// <summary>
		/// The incidence queries take a vertex id and return lists; the degree counters below
		/// return ints for the same kind of id.
		/// </summary>
		java.util.List getIncidentEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.List getIncomingEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.List getOutgoingEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.List getIncidentLoopEdges(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.List getIncidentVertices(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.List getChildren(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		int getVertexDegree(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		int getVertexInDegree(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		int getVertexOutDegree(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		bool isEmpty();

		int getVerticesAmount();

		int getEdgesAmount();

		/// <summary>
		/// Iterators come in id and element forms for both vertices and edges.
		/// </summary>
		java.util.Iterator verticesIds();

		java.util.Iterator edgesIds();

		java.util.Iterator edges();

		java.util.Iterator vertices();

		bool containsVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		bool containsEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		bool containsElement(com.tormera.modules.nlayout.identification.GraphElementId elementId);

		com.tormera.modules.nlayout.identification.IdGenerator getIdGenerator();

		void setIdGenerator(com.tormera.modules.nlayout.identification.IdGenerator idGenerator);
	}
}
