/*
 * Graph helpers shared by layout code: ancestry queries, subgraph extraction with id maps in both
 * directions, moving elements and subtrees, copying graphs, bounds calculation, element and id
 * iteration, ordering, and box packing for a screen proportion or for printed pages. Many methods
 * take caller-owned storage to fill, such as a Rectangle, List or Map.
 */
using System.Drawing;

namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface GraphUtil
	{
		com.tormera.modules.nlayout.identification.GraphElementId getElementId(com.tormera.modules.nlayout.graph.GraphElement graphElement);

		bool isElementVerticalRelative(com.tormera.modules.nlayout.graph.GraphElement inspeactedElement, com.tormera.modules.nlayout.identification.GraphElementId relativeClaimantId);

		com.tormera.modules.nlayout.graph.Vertex getNearestCommonPredecessor(com.tormera.modules.nlayout.graph.GraphElement first, com.tormera.modules.nlayout.graph.GraphElement second);

		/// <summary>
		/// forceUpdate is passed together with the edge and the id of one of its ends; the bool
		/// result parallels Edge.updateStart and updateEnd.
		/// </summary>
		bool callAppropriateUpdate(com.tormera.modules.nlayout.graph.Edge updatedEdge, com.tormera.modules.nlayout.identification.GraphElementId updatedEndId, bool forceUpdate);

		/// <summary>
		/// The three separate methods each take two maps, named for native-to-new and new-to-native
		/// ids, so a caller can translate ids between the source graph and the returned one.
		/// </summary>
		com.tormera.modules.nlayout.graph.Graph separateGraphAdditive(
			com.tormera.modules.nlayout.graph.Graph nativeGraph,
			java.util.List generativeSet,
			java.util.Map idsMap,
			java.util.Map backIdsMap);

		com.tormera.modules.nlayout.graph.Graph separateDirectSubgraph(
			com.tormera.modules.nlayout.graph.Graph graph,
			java.util.List vertices,
			java.util.Map idsMap,
			java.util.Map backIdsMap);

		/// <summary>
		/// Besides the generatrix ids, this overload takes a list of root ids to exclude.
		/// </summary>
		com.tormera.modules.nlayout.graph.Graph separateSubgraph(
			com.tormera.modules.nlayout.graph.Graph nativeGraph,
			java.util.List generatrixIds,
			java.util.List excludeRootIds,
			java.util.Map idsMap,
			java.util.Map backIdsMap);

		/// <summary>
		/// Translation comes in plain, info-based and recursive forms; the recursive form takes a
		/// parent graph and a GraphSubset named updated, and returns a subset.
		/// </summary>
		void applyParallelTranslation(java.util.Iterator elementsToMove, int moveX, int moveY);

		void applyParallelTranslationForInfos(java.util.Iterator elementInfosToMove, int moveX, int moveY);

		com.tormera.modules.nlayout.graph.GraphSubset applyParallelTranslationRecursively(java.util.Iterator elementsToMove, int moveX, int moveY, com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.GraphSubset updated);

		/// <summary>
		/// There are two overloads: one takes an absolute new position and a list of edges to
		/// ignore and returns a GraphSubset, while the other takes a shift within a scope graph and
		/// a subset to update.
		/// </summary>
		com.tormera.modules.nlayout.graph.GraphSubset moveWithSuccessors(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.identification.GraphElementId vertexId, java.awt.Point newPosition, java.util.List edgesToIgnore);

		void moveWithSuccessors(com.tormera.modules.nlayout.identification.GraphElementId vertexId, com.tormera.modules.nlayout.graph.Graph scope, int shiftX, int shitfY, com.tormera.modules.nlayout.graph.GraphSubset update);

		void pickUpSubtreeContent(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.identification.GraphElementId vertexId, java.util.List successors);

		java.util.List pickUpSpecifiedChildren(java.util.Iterator searchScope, com.tormera.modules.nlayout.identification.GraphElementId parentId);

		java.util.Iterator sortedIncidentEdges(java.util.List incidentEdges);

		/// <summary>
		/// copyDataRefs and copyCompundShapes choose what the copy carries; the two maps relate
		/// native ids to copied ids and back.
		/// </summary>
		com.tormera.modules.nlayout.graph.Graph copyGraph(
			com.tormera.modules.nlayout.graph.Graph graphToCopy,
			java.util.Map nativeToCopyIdsMap,
			java.util.Map copyToNativeIdsMap,
			bool copyDataRefs,
			bool copyCompundShapes);

		/// <summary>
		/// The bounds methods take a Rectangle storage argument and return a Rectangle, the same
		/// pattern as GraphElement.getBoundsTo.
		/// </summary>
		java.awt.Rectangle calculateGraphBounds(com.tormera.modules.nlayout.graph.Graph graph, java.awt.Rectangle boundsStorage);

		java.awt.Rectangle calculateCumulativeBounds(java.util.Iterator elements, java.awt.Rectangle boundsStorage);

		java.awt.Rectangle calculateCumulativeBoundsFromInfos(java.util.Iterator elementInfos, java.awt.Rectangle boundsStorage);

		java.util.Iterator elements(com.tormera.modules.nlayout.graph.Graph graph);

		java.util.Iterator elements(com.tormera.modules.nlayout.graph.Graph parentGraph, java.util.Iterator elementIds, sbyte someCase);

		java.util.Iterator elementsIds(java.util.Iterator elements);

		java.util.Iterator descriptorsIds(java.util.Iterator elements);

		java.util.List getIncidenceNet(
			java.util.Iterator generatrixIds,
			com.tormera.modules.nlayout.graph.Graph parentGraph,
			java.util.List netStorage);

		java.util.List getIncidenceNet(
			com.tormera.modules.nlayout.identification.GraphElementId starCenterId,
			com.tormera.modules.nlayout.graph.Graph parentGraph,
			java.util.List netStorage);

		void orderVertices(java.util.List toBeOrdered, bool containsInfos);

		void orderEdges(java.util.List toBeOredred, bool containsInfos);

		/// <summary>
		/// packBoxes takes box sizes, a start offset, a gap and an areaProportion, the same kind of
		/// ratio that ManagerRequest carries; packBoxesOnPages takes PrintOptions instead of a
		/// ratio and offset.
		/// </summary>
		java.awt.Point[] packBoxes(java.awt.Dimension[] sizes, int startOffset, int gap, double areaProportion);

		java.awt.Point[] packBoxesOnPages(java.awt.Dimension[] sizes, int gap, com.tormera.modules.nlayout.@event.PrintOptions printOptions);
	}
}
