/*
 * Creates the graph-layer objects that layout code works with: vertices and graphs with optional
 * position and size, edges between any two graph elements, edge body segments, labels, constraint
 * objects, info records, info stores, shapes, trees and forests. The overloads pair a bare id form
 * with a fuller form that carries geometry or structure.
 */
using System;
using System.Drawing;

namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface GraphElementFactory
	{
		com.tormera.modules.nlayout.graph.Vertex createVertex(com.tormera.modules.nlayout.identification.GraphElementId id);

		com.tormera.modules.nlayout.graph.Vertex createVertex(com.tormera.modules.nlayout.identification.GraphElementId id, java.awt.Point position, java.awt.Dimension size);

		com.tormera.modules.nlayout.graph.Vertex.Constraints createVertexConstraints();

		/// <summary>
		/// Both ends are GraphElements, matching Edge.getStart and getEnd.
		/// </summary>
		com.tormera.modules.nlayout.graph.Edge createEdge(
			com.tormera.modules.nlayout.identification.GraphElementId id,
			com.tormera.modules.nlayout.graph.GraphElement start,
			com.tormera.modules.nlayout.graph.GraphElement end);

		/// <summary>
		/// The fuller overload also takes a Constraints object, which createEdgeConstraints can
		/// supply, and a body structure as a plain list.
		/// </summary>
		com.tormera.modules.nlayout.graph.Edge createEdge(
			com.tormera.modules.nlayout.identification.GraphElementId id,
			com.tormera.modules.nlayout.graph.GraphElement start,
			com.tormera.modules.nlayout.graph.GraphElement end,
			com.tormera.modules.nlayout.graph.Edge.Constraints constraints,
			java.util.List bodyStructure);

		/// <summary>
		/// There are three segment kinds: a line, which can optionally be built from an out point
		/// and an in point, a rotated box and a stable box.
		/// </summary>
		com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine createEdgeSegmentLine();

		com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine createEdgeSegmentLine(java.awt.Point outPoint, java.awt.Point inPoint);

		com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox createEdgeSegmentRotatedBox();

		com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox createEdgeSegmentStableBox();

		com.tormera.modules.nlayout.graph.edge.BoxAttachPermission createBoxAttachPermission();

		com.tormera.modules.nlayout.graph.edge.Label createEdgeLabel(java.awt.Point position, java.awt.Dimension size);

		com.tormera.modules.nlayout.graph.Edge.Constraints createEdgeConstraints();

		/// <summary>
		/// Info records hold element state apart from live elements; the edge form can take start
		/// and end ids, which are the fields Edge.Info has setters for.
		/// </summary>
		com.tormera.modules.nlayout.graph.Vertex.Info createVertexInfo(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		com.tormera.modules.nlayout.graph.Vertex.Info createVertexInfo(com.tormera.modules.nlayout.identification.GraphElementId vertexId, java.awt.Point position, java.awt.Dimension size);

		com.tormera.modules.nlayout.graph.Edge.Info createEdgeInfo(com.tormera.modules.nlayout.identification.GraphElementId edgeId);

		com.tormera.modules.nlayout.graph.Edge.Info createEdgeInfo(com.tormera.modules.nlayout.identification.GraphElementId edgeId, com.tormera.modules.nlayout.identification.GraphElementId startVertexId, com.tormera.modules.nlayout.identification.GraphElementId endVertexId);

		com.tormera.modules.nlayout.graph.edge.Label.Descriptor createLabelInfo();

		com.tormera.modules.nlayout.graph.InfoStore createInfoStore();

		/// <summary>
		/// Takes an untyped area object, as Shape.Creator.createShape also does.
		/// </summary>
		com.tormera.modules.nlayout.graph.Shape createShape(System.Object areaObject);

		/// <summary>
		/// createGraph mirrors createVertex's overloads, since Graph extends Vertex.
		/// </summary>
		com.tormera.modules.nlayout.graph.Graph createGraph(com.tormera.modules.nlayout.identification.GraphElementId id);

		com.tormera.modules.nlayout.graph.Graph createGraph(com.tormera.modules.nlayout.identification.GraphElementId id, java.awt.Point position, java.awt.Dimension size);

		com.tormera.modules.nlayout.graph.GraphSubset createGraphSubset();

		com.tormera.modules.nlayout.graph.Tree createTree(com.tormera.modules.nlayout.identification.GraphElementId id);

		com.tormera.modules.nlayout.graph.Forest createForest();
	}
}
