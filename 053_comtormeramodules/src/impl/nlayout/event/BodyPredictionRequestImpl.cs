namespace com.tormera.modules.impl.nlayout.@event
{
    using System;
    using com.tormera.modules.nlayout;
    using com.tormera.modules.nlayout.identification;
    using com.tormera.modules.nlayout.util;

    #region com.tormera.modules.impl.nlayout.event.BodyPredictionRequestImpl

    /// <summary> Implementation of <code>BodyPredictionRequest</code> interface.
    /// @see LabelsResetedRequest
    /// </summary>
    public class BodyPredictionRequestImpl : com.tormera.modules.nlayout.@event.BodyPredictionRequest
    {
        /// Atomic shift of a bend point.
        private const sbyte ATOMIC_SHIFT = 0;

        /// Atomic bend of a segment.
        private const sbyte ATOMIC_BEND = 1;

        /// Translation of the whole edge.
        private const sbyte COMPLETE_TRANSLATION = 2;

        /// Translation of a single segment.
        private const sbyte PARTIAL_TRANSLATION = 4;

        /// Id of the edge from which body the data will be taken.
        private GraphElementId myEdgeId;
        
        /// Some point which is used to calculate the new body of
        /// the selected edge or <code>null</code> for complete
        /// shift event.
        private java.awt.Point myChangeParam;
        
        /// Ordinal number of edges segments to be modified
        /// or <code>-1</code> if no single segment is modified.
        private int mySegmentToBeModifiedOrdinalNo;
        
        /// The type of modification that will take place in the edge body
        /// (could be one of the following types:<ul>
        /// <LI><code>ATOMIC_SHIFT</code></LI>
        /// <LI><code>ATOMIC_BEND</code></LI>
        /// <LI><code>COMPLETE_TRANSLATION</code></LI>
        /// <LI><code>PARTIAL_TRANSLATION</code></LI></ul>
        private sbyte myCauseType;
        
        #region Constructor BodyPredictionRequestImpl.BodyPredictionRequestImpl(GraphElementId)
        
        /// <summary> Creates new <code>BodyPredictionRequestImpl</code> instance.
        /// </summary>
        /// <pre>Creates a new {@link BodyPredictionRequestImpl} instance.</pre>
        public BodyPredictionRequestImpl(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
        {
            // No segment is chosen until one of the setters is called.
            mySegmentToBeModifiedOrdinalNo = -1;
            // The default type is ATOMIC_BEND with a null point, so getBendActionPoint returns
            // null and getSegmentToBeBentNo returns -1 until a change is set.
            myCauseType = ATOMIC_BEND;
            myEdgeId = edgeId;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.setAcomicShiftChange(Point, int)
        
        /// <summary> Sets atomic shift change.
        /// 
        /// </summary>
        /// <param name="newBendPointPosition"> new position of the bend point.
        /// </param>
        /// <param name="bendPointNo"> ordinal number of  bend point to be shifted.
        /// </param>
        public virtual void  setAcomicShiftChange(java.awt.Point newBendPointPosition, int bendPointNo)
        {
            // Each setter replaces all three fields, so only the last change set is kept.
            myCauseType = ATOMIC_SHIFT;
            myChangeParam = newBendPointPosition;
            mySegmentToBeModifiedOrdinalNo = bendPointNo;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.setAcomicBendChange(Point, int)
        
        /// <summary> Sets atomic bend change.
        /// 
        /// </summary>
        /// <param name="bendActionPoint"> new position of the bend point.
        /// </param>
        /// <param name="segmentToBeBentNo"> ordinal number of  bend point to be shifted.
        /// </param>
        public virtual void  setAcomicBendChange(java.awt.Point bendActionPoint, int segmentToBeBentNo)
        {
            myCauseType = ATOMIC_BEND;
            myChangeParam = bendActionPoint;
            mySegmentToBeModifiedOrdinalNo = segmentToBeBentNo;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.setParallelTranslationChange(Point)
        
        /// <summary> Sets parallel translation change.
        /// 
        /// </summary>
        /// <param name="shift">edge shift.
        /// </param>
        public virtual void  setParallelTranslationChange(java.awt.Point shift)
        {
            myCauseType = COMPLETE_TRANSLATION;
            myChangeParam = shift;
            // A whole-edge translation targets no single segment, so the index is reset to -1.
            mySegmentToBeModifiedOrdinalNo = - 1;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.setSegmentParallelTranslationChange(Point,int)
        
        /// <summary> Sets segment parallel translation change.
        /// 
        /// </summary>
        /// <param name="shift">edge shift.
        /// </param>
        /// <param name="segmentNo">the id of segment to be shifted.
        /// </param>
        public virtual void  setSegmentParallelTranslationChange(java.awt.Point shift, int segmentNo)
        {
            myCauseType = PARTIAL_TRANSLATION;
            myChangeParam = shift;
            mySegmentToBeModifiedOrdinalNo = segmentNo;
        }
        #endregion

        #region Method BodyPredictionRequestImpl.getNewBendPointPosition()
        
        /// <summary> Retrieves the new position of the bend point.
        /// 
        /// </summary>
        /// <returns> new position of the bend point.
        /// <code>null</code> if the causetype is incorrect.
        /// </returns>
        public virtual java.awt.Point getNewBendPointPosition()
        {
            // The type is checked first so that a point stored for another kind of change is never
            // read as a bend point position.
            return myCauseType != ATOMIC_SHIFT ? null : myChangeParam;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.getBendPointToBeShiftedNo()
        
        /// <summary> Gets ordinal number of edges segments to be modified.
        /// 
        /// </summary>
        /// <returns> number of the bend point to be changed.
        /// <code>-1</code> if the causetype is incorrect.
        /// </returns>
        public virtual int getBendPointToBeShiftedNo()
        {
            // Returns -1 for every other change type, even if a segment index is stored.
            return myCauseType != ATOMIC_SHIFT ? - 1 : mySegmentToBeModifiedOrdinalNo;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.getBendActionPoint()
        
        /// <summary> Retrieves the new position of the bend point.
        /// 
        /// </summary>
        /// <returns> new position of the bend point.
        /// <code>null</code> if the causetype is incorrect.
        /// </returns>
        public virtual java.awt.Point getBendActionPoint()
        {
            return myCauseType != ATOMIC_BEND ? null : myChangeParam;
        }
        #endregion

        #region Method BodyPredictionRequestImpl.getSegmentToBeBentNo()
        
        /// <summary> Gets ordinal number of edges segment to be bent.
        /// 
        /// </summary>
        /// <returns> number of the bend point to be changed.
        /// <code>-1</code> if the causetype is incorrect.
        /// </returns>
        public virtual int getSegmentToBeBentNo()
        {
            return myCauseType != ATOMIC_BEND ? - 1 : mySegmentToBeModifiedOrdinalNo;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.getShift()
        
        /// <summary> Retrieves the new position of all bend points.
        /// 
        /// </summary>
        /// <returns> the new position of all bend points.
        /// <code>null</code> if the causetype is incorrect.
        /// </returns>
        public virtual java.awt.Point getShift()
        {
            // Both translation types share this getter: the shift applies to the whole edge or to
            // the single segment given by getSegmentToBeShiftedNo.
            return myCauseType != PARTIAL_TRANSLATION && myCauseType != COMPLETE_TRANSLATION ? null : myChangeParam;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.getSegmentToBeShiftedNo()
        
        /// <summary> Gets number of edge segment to be shifted.
        /// 
        /// </summary>
        /// <returns> number of the edge segment to be changed.
        /// <code>-1</code> if the causetype is incorrect.
        /// </returns>
        public virtual int getSegmentToBeShiftedNo()
        {
            // A complete translation returns -1 here even though getShift returns its point.
            return myCauseType != PARTIAL_TRANSLATION ? - 1 : mySegmentToBeModifiedOrdinalNo;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.getChangeType()
        
        /// <summary> Gets the cause type for changing body.
        /// </summary>
        /// <returns> the type of modification that will take place in the edge body
        /// (could be one of the following types:<ul>
        /// <LI>The {@link #ATOMIC_SHIFT}</LI>
        /// <LI>The {@link #ATOMIC_BEND}</LI>
        /// <LI>The {@link #COMPLETE_TRANSLATION}</LI>
        /// <LI>The {@link #PARTIAL_TRANSLATION}</LI></ul>
        /// </returns>
        public virtual sbyte getChangeType()
        {
            return myCauseType;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.getEdgeId()
        
        /// <summary> Retrievs the edge id.
        /// 
        /// </summary>
        /// <returns> the edge id.
        /// </returns>
        public virtual com.tormera.modules.nlayout.identification.GraphElementId getEdgeId()
        {
            return myEdgeId;
        }
        #endregion
        
        #region Method BodyPredictionRequestImpl.setEdgeId(GraphElementId)
        
        /// <summary> Sets the the edge id.
        /// 
        /// </summary>
        /// <pre>Sets the the edge id.
        /// 
        /// </pre>
        /// <param name="edgeId"> the new edge id.
        /// </param>
        public virtual void  setEdgeId(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
        {
            myEdgeId = edgeId;
        }
        #endregion
		
        #region Method BodyPredictionRequestImpl.toString()
        
        public override System.String ToString()
        {
            ObjectManager om = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
            
            // The buffer is borrowed from the shared object pool; the text is taken before the
            // buffer is returned.
            java.lang.StringBuffer builder = (java.lang.StringBuffer)om.getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
            
            builder.append("BodyPredictionRequest: edgeId = ").append((System.Object)myEdgeId);
            builder.append("\n\t type = ").append(describeCauseType(myCauseType));
            builder.append("\n\t paint = ").append((System.Object)myChangeParam);
            builder.append("\n\t element no = ").append(mySegmentToBeModifiedOrdinalNo);
            builder.append("\n");
            
            System.String result = builder.ToString();
            // Once returned to the pool, the buffer must not be used again.
            om.addObject(builder);
            
            return result;
        }
        
        /// <summary> Gets a human readable string describing the edge causing type.
        /// 
        /// </summary>
        /// <returns> human readable string describing the edge causing type.
        /// </returns>
        static private System.String describeCauseType(sbyte causeType)
        {
            if (causeType == ATOMIC_BEND)
                return "atomic bend";
            if (causeType == ATOMIC_SHIFT)
                return "atomic shift";
            if (causeType == COMPLETE_TRANSLATION)
                return "complete translation";
            if (causeType == PARTIAL_TRANSLATION)
                return "partial translation";
            
            // Returned for any value other than the four defined constants.
            return "unknown";
        }
        #endregion
    }
    #endregion
}
