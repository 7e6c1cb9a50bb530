namespace com.tormera.modules.impl.nlayout
{
    using System;
    using com.tormera.modules.nlayout;
    using com.tormera.modules.nlayout.graph;
    using com.tormera.modules.nlayout.graph.edge;
    using com.tormera.modules.nlayout.identification;
    using com.tormera.modules.nlayout.util;
    
    
    #region com.tormera.modules.impl.nlayout.EdgeHelperImpl

    /// <summary> Creates a new edge helper implementation.
    /// </summary>
    public class EdgeHelperImpl : com.tormera.modules.nlayout.EdgeHelper
    {
        #region Method EdgeHelperImpl.createEdgeFromInfo(Graph, Edge.Info)

        /// <summary> Creates a new <code>Edge</code>, based on parameters stored in the given 
        /// {@link Edge#Info <code>Edge.Info</code>}.
        /// 
        /// </summary>
        /// <param name="parentGraph">a parent graph of future edge
        /// </param>
        /// <param name="edgeInfo"> an edge description.
        /// </param>
        /// <returns> newly created <code>Edge</code>.
        /// </returns>
        public virtual com.tormera.modules.nlayout.graph.Edge createEdgeFromInfo(com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.Edge.Info edgeInfo)
        {
            // A missing graph or description yields null rather than an exception, so callers must
            // check the result.
            if (edgeInfo == null || parentGraph == null)
            {
                return null;
            }
            
            // Without an id the edge could not be registered or found again by getEdge, so
            // creation stops here.
            GraphElementId elementId = edgeInfo.getId();
            
            if (elementId == null)
            {
                return null;
            }
            
            
            // Both ends must already be in the parent graph; an edge is never created toward an
            // element that has not been added yet.
            com.tormera.modules.nlayout.graph.GraphElement startElement = parentGraph.getElement(edgeInfo.getStartElementId());
            com.tormera.modules.nlayout.graph.GraphElement endElement = parentGraph.getElement(edgeInfo.getEndElementId());
            
            if (startElement == null || endElement == null)
            {
                return null;
            }
            
            // The factory gets a null bend list, so the body starts empty and is filled from the
            // description by writeToEdge below.
            com.tormera.modules.nlayout.graph.Edge edge = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createEdge(edgeInfo.getId(), startElement, endElement, edgeInfo.getConstraints(), (java.util.List)null);
            // The description is written before the edge is added, so the graph never holds a
            // half-initialised edge.
            edgeInfo.writeToEdge(edge);
            parentGraph.addEdge(edge);
            
            return edge;
        }

        #endregion

        #region Method EdgeHelperImpl.validateEdge(Edge, MutableBoolean)
        
        /// <summary> Performs all essential computations on just created <code>Edge</code>.
        /// 
        /// </summary>
        /// <param name="justCreatedEdge">just created <code>Edge</code>.
        /// </param>
        /// <param name="edgeCausedUpdate">feedback from the update of the edge's end point.
        /// <b>true</b> if the changing of the end point of the edge may cause changing of it;
        /// <b>false</b> if the changing of the end point of the edge 
        /// will not affect it.
        /// <code>null</code> to ignore this info.
        /// </param>
        public virtual void  validateEdge(com.tormera.modules.nlayout.graph.Edge justCreatedEdge, com.tormera.modules.nlayout.util.MutableBoolean edgeCausedUpdate)
        {
            // A null flag means the caller has no feedback, so the full validation runs as the
            // cautious default.
            if (edgeCausedUpdate == null || edgeCausedUpdate.getValue())
            {
                justCreatedEdge.validate();
            }
            else
            {
                // The body is known to be unchanged, so only the adornments are repositioned and
                // the costlier validate is skipped.
                justCreatedEdge.getBody().positionAdornments();
            }
        }
        #endregion
        
        #region Method EdgeHelperImpl.scanEdgeLocationParametersFromInfo(Graph, Edge.Info, ReshapeInstructions.Edge, MutableBoolean)
        
        /// <summary> Transforms the specified edge description to the edge.
        /// 
        /// </summary>
        /// <param name="parentGraph">the graph which holds the edge.
        /// </param>
        /// <param name="edgeInfo">an edge description to be copied to the graph.
        /// </param>
        /// <param name="instructions">instructions how to transform the specified information.
        /// </param>
        /// <param name="causeUpdate">feedback from the transformations.
        /// <b>true</b> if provided instructions may cause update of the edge's body; 
        /// <b>false</b> the edge's body won't be reshaped.
        /// <code>null</code> to ignore this info.
        /// </param>
        /// <returns> the edge corresponded to the specified edgeId; or <code>null</code> if the
        /// corresponded edge can't be found.
        /// </returns>
        public virtual com.tormera.modules.nlayout.graph.Edge scanEdgeLocationParametersFromInfo(com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.Edge.Info edgeInfo, com.tormera.modules.nlayout.@event.ReshapeInstructions.Edge instructions, com.tormera.modules.nlayout.util.MutableBoolean causeUpdate)
        {   
            // Used only as an XOR operand, so "x ^ change" is simply "not x".
            bool change = true;
            
            // Unlike createEdgeFromInfo, parentGraph is not checked here and must not be null.
            if (edgeInfo == null)
            {
                return null;
            }
            
            GraphElementId edgeId = edgeInfo.getId();
            
            com.tormera.modules.nlayout.graph.Edge edge = parentGraph.getEdge(edgeId);
            if (edge == null)
            {
                return null;
            }
            
            // This also writes the described segments into the body, so it runs before the
            // attachment checks that read it.
            bool isBodyChanged = updateBodyIfChanged(edge.getBody(), edgeInfo.getBody());
            
            if (!isBodyChanged)
            {
                // An unchanged body still counts as changed when its start segment is not
                // attached.
                isBodyChanged = edge.getBody().startSegmentIsAttached(null) ^ change;
            }
            
            if (!isBodyChanged)
            {
                // Same rule for the end segment; any one of the three checks is enough to report a
                // change.
                isBodyChanged = edge.getBody().endSegmentIsAttached(null) ^ change;
            }
            
            if (causeUpdate != null)
            {
                causeUpdate.setValue(isBodyChanged);
            }
            
            // Labels and constraints are copied whether or not the body changed.
            edge.readLabels(edgeInfo.getLabelDescriptors());
            edge.getDescriptor().getConstraints().readFrom(edgeInfo.getConstraints());
            
            // Labels are repositioned only when constraint 1 is set, which EdgeImpl.resetDefault
            // turns on by default.
            if (instructions != null && instructions.getBoolConstraint(1))
            {
                edge.positionLabels();
            }
            
            return edge;
        }
        
        

        /// <summary> 
        /// Returns <b>true</b> if the specified edge body 
        /// has any difference from the provided list of segments and updates 
        /// the specified edge body by the list of segments.
        /// 
        /// </summary>
        /// <param name="edgeBody"> edge body to be checked for any difference.
        /// </param>
        /// <param name="pointList"> list of segments used to be checked for any difference.
        /// </param>
        private bool updateBodyIfChanged(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody edgeBody, java.util.List pointList)
        {
            // An empty or null description clears the body and reports no change, even if the body
            // had segments before.
            if (com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(pointList))
            {
                edgeBody.reset(null);
                return false;
            }

            // Both scratch lists come from the shared object pool and go back to it in the finally
            // block, so no reference to them may be kept.
            ObjectManager om = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();

            java.util.List data1 = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));      
            com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(data1, edgeBody.coreSegments(true));

            java.util.List data2 = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));      
            collectCoreSegments(pointList, data2);
            
            try
            {
                // A different number of core segments is always a change, and the body is rebuilt
                // from the description.
                if (data1.size() != data2.size())
                {
                    edgeBody.reset(pointList);
                    return true;
                }
                
                // this method compares the contents of the specified lists
                
                int i;
                
                // Segments are compared by position, so the same segments in a different order
                // count as a change.
                for (i = 0; i < data1.size(); i++)
                {
                    com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine body = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)data2.get(i);
                    com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine info = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)data1.get(i);
                    
                    // An invalid segment on either side is treated as a change rather than
                    // compared.
                    if (!body.isValid() || !info.isValid())
                    {
                        edgeBody.reset(pointList);
                        return true;
                    }
                    
                    // Only the out and in points are compared; any other segment property is not
                    // looked at.
                    if (!body.getOutPoint().Equals((System.Object)info.getOutPoint()) || !body.getInPoint().Equals((System.Object)info.getInPoint()))
                    {
                        edgeBody.reset(pointList);
                        return true;
                    }
                }
            }
            finally
            {
                om.addObject(data1);
                om.addObject(data2);
            }
            
            // Runs only when every core segment matched. The body keeps its skeleton and is
            // completed from the description.
            edgeBody.separateSceleton();
            edgeBody.completeBody(pointList);
            return false;
        }
        
        private void  collectCoreSegments(java.util.List segments, java.util.List coreSegments)
        {
            for (int i = 0; i < segments.size(); i++)
            {
                EdgeSegment segment = (EdgeSegment)segments.get(i);
                // Only segments of type 5 take part in the comparison; all others are skipped.
                if (segment.getType() == 5)
                {
                    coreSegments.add(segment);
                }
            }
        }
        #endregion
    }
    #endregion
}
