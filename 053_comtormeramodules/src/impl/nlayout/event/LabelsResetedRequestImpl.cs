namespace com.tormera.modules.impl.nlayout.@event
{
    using System;
    using com.tormera.modules.nlayout.graph;
    using com.tormera.modules.nlayout.graph.edge;
    using com.tormera.modules.nlayout.identification;

    #region com.tormera.modules.impl.nlayout.event.LabelsResetedRequestImpl" LabelsResetedRequestImpl
    
    /// Implementation of <code>LabelsResetedRequest</code> interface.
    /// @see BodyPredictionRequest
    public class LabelsResetedRequestImpl : com.tormera.modules.nlayout.@event.LabelsResetedRequest
    {
        #region Field LabelsResetedRequestImpl.myLabelsInfos
        
        /// All infos of selected edge labels.
        /// @see Label.Info
        private java.util.ArrayList myLabelsInfos;
        #endregion
        
        #region Field LabelsResetedRequestImpl.myEdgeId
        
        /// Id of the edge from which labels information is provided.
        private GraphElementId myEdgeId;
        #endregion
        
        #region Constructor LabelsResetedRequestImpl.LabelsResetedRequestImpl(GraphElementId)
        
        /// <summary> Creates <code>LabelsResetedRequestImpl</code>.
        /// 
        /// </summary>
        /// <param name="edgeId"> id of the edge from which labels information is provided.
        /// @see Label.Info
        /// </param>
        public LabelsResetedRequestImpl(com.tormera.modules.nlayout.identification.GraphElementId edgeId) : this(edgeId, null)
        {
        }
        #endregion
        
        #region Constructor LabelsResetedRequestImpl.LabelsResetedRequestImpl(GraphElementId, ArrayList)
        
        /// <summary> Creates <code>LabelsResetedRequestImpl</code>.
        /// 
        /// </summary>
        /// <param name="edgeId"> id of the edge from which labels information is provided.
        /// </param>
        /// <param name="labelsInfos"> all infos of selected edge labels.
        /// @see Label.Info
        /// </param>
        public LabelsResetedRequestImpl(com.tormera.modules.nlayout.identification.GraphElementId edgeId, java.util.ArrayList labelsInfos)
        {
            // Both fields are stored as given. With the one-argument constructor the list stays
            // null until the first addLabelInfo.
            myEdgeId = edgeId;
            // The list is kept by reference, not copied, so changes the caller makes to it are
            // visible here.
            myLabelsInfos = labelsInfos;
        }
        #endregion
        
        #region Method LabelsResetedRequestImpl.addLabelInfo(Label.Descriptor)
        
        /// <summary> Adds the description of a label.
        /// </summary>
        public virtual void  addLabelInfo(com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelInfo)
        {
            // The list is created lazily on the first add.
            if (myLabelsInfos == null)
            {
                myLabelsInfos = new java.util.ArrayList();
            }
            // Duplicates and null descriptors are appended without any check.
            myLabelsInfos.add(labelInfo);
        }
        #endregion
        
        #region Method LabelsResetedRequestImpl.getLabelsInfos()
        
        /// <summary> Retrieves all infonnation from which new labels will be generated.
        /// </summary>
        public virtual java.util.List getLabelsInfos()
        {
            // Returns the internal list itself, or null if no label was ever added. Callers must
            // handle null and must not change it.
            return myLabelsInfos;
        }
        #endregion
        
        #region Method LabelsResetedRequestImpl.getLabelsInfosArray()
        
        /// <summary> Retrieves all infonnation from which new labels will be generated.
        /// </summary>
        public virtual java.util.List getLabelsInfosArray()
        {
            // Returns the same list object as getLabelsInfos, not an array or a copy.
            return myLabelsInfos;
        }
        #endregion
        
        #region Method LabelsResetedRequestImpl.getEdgeId()
        
        public virtual com.tormera.modules.nlayout.identification.GraphElementId getEdgeId()
        {
            return myEdgeId;
        }
        #endregion
        
        #region Method LabelsResetedRequestImpl.toString()
        /// <summary> Returns string representation of <code>LabelsResetedRequestImpl</code>.
        /// 
        /// </summary>
        /// <returns> string representation of this request.
        /// </returns>
        public override System.String ToString()
        {
            java.lang.StringBuffer temp_StringBuilder;
            temp_StringBuilder = new java.lang.StringBuffer("LabelsResetedRequest: myLabelsInfos = ");
            // The edge id is not part of this text.
            temp_StringBuilder.append((System.Object)myLabelsInfos);
            temp_StringBuilder.append("\n");
            System.String temp = temp_StringBuilder.ToString();
            return temp;
        }
        #endregion
    }
    #endregion
}
