using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.uml;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.identification;
using Point = java.awt.Point;
using java.util;

namespace com.tormera.modules.nlayout {
    /**
     * All requests are redirected to the happropriate layout algorithm.
     *
     */
public interface LayoutManager {
    /// <summary>
    /// Layout requests for one diagram type are passed to the chosen algorithm.
    /// </summary>
    void setIdGenerator( IdGenerator idGenerator );
    DiagramType getDiagramType();
    void setDiagramType( DiagramType diagramType );

    /// <summary>
    /// avoidOverlapping asks for the vertex to be moved off the existing elements.
    /// </summary>
    Vertex.Info vertexCreated( Vertex.Info vertexInfo, bool avoidOverlapping ) ;

    /// <summary>
    /// Returns every element whose info changed because of the reshape.
    /// </summary>
    InfoStore vertexReshaped( Vertex.Info vertexInfo, bool avoidOverlapping ) ;

	void vertexDeleted( GraphElementId vertexId );

    /// <summary>
    /// Returns the edge info after layout.
    /// </summary>
    Edge.Info edgeCreated( Edge.Info edgeInfo );

	void edgeDeleted( GraphElementId edgeId );

    Edge.Info labelsReseted( LabelsResetedRequest request ) ;

	/// <summary>
	/// Predicts an edge body without changing the graph.
	/// </summary>
	Edge.Info bodyPredictionUtil(BodyPredictionRequest request);

	void sideAffixedVertexPositionPredictionUtil(Vertex.Info vertexInfo);

    /** Returns array of Infos, that have been layouted, i.e.
     * you must follow to move them into place, if you don't want to relayout them. -- suspicious statement
     */
    InfoStore selectedGroupCreated( InfoStore createdElements, bool avoidVertexOverlapping ) ;

    /**
     * Returns array of Infos, that have been layouted, i.e.
     * you must follow to reshape them into place, if you don't want to relayout them.-- suspicious statement
     **/
    InfoStore selectedGroupReshaped( InfoStore reshapedElements, Map requirements ) ;

    /// <summary>
    /// Takes the ids of the deleted elements.
    /// </summary>
    void selectedGroupDeleted( List deletedElementsIds ) ;

    void selectedGroupUpdated( InfoStore updatedElements ) ;

    /**
     * Do complete relayout considering the given object as being modified.
     *
     * @param object: modified object
     *
     * @return array of infos for all layouted objects.
     */
    InfoStore doLayout( LayoutRequest request ) ;

    /// <summary>
    /// Lays out a diagram that has not been laid out before.
    /// </summary>
    InfoStore doInitialLayout( LayoutRequest request ) ;

    /// <summary>
    /// orderIncident also orders the edges incident to the given ids.
    /// </summary>
    InfoStore orderEdges( List ids, bool orderIncident ) ;

    /**
     * Do layout for the given gruop of cliques.
     *
     * @return array of infos of updated elements.
     */
    InfoStore doPartialLayout( List generatrixVerticesIds ) ;

    /**
     * Do layout for the given gruop of cliques.
     *
     * @return array of infos of updated elements.
     */
    InfoStore doLayoutWith( LayoutRequest request ) ;

    InfoStore doInnerLayout( LayoutRequest request ) ;

    /** @param
     *  align_side - where is the align_side of the vertice(left, right or center)
     *
     * @return
     *  array of infos, that have been updated.
     */
    InfoStore alignVertices( List verticesIdsToAlign, sbyte alignSide );

    /** @param
     *  guide_point - the guide_point used when sorting
     *
     * @return
     *  array of infos, that have been updated.
     */
    InfoStore arrangeVertices( List verticesIdsToArange, Point guidePoint, bool avoidOverlapping );

    /// <summary>
    /// Chooses whether edges are represented as linear.
    /// </summary>
    void setEdgeRepresentationIsLinear( bool edgeRepresentationIsLinear );

    bool isEdgeRepresentationIsLinear();

    java.util.List getAlgorithmsNames();

    /// <summary>
    /// Finds the edge that matches the given info.
    /// </summary>
    Edge getEdge( Edge.Info info );
}

}
