/*
 * Builds the concrete event, request and instruction objects behind the event factory interface,
 * creating one new instance per call and keeping no state between calls. Each method only passes
 * its arguments to a constructor, so each product's starting state is set by its own class. For
 * example, a body prediction request starts as an atomic bend with segment number -1 and no change
 * point, and edge reshape instructions start with their default constraint bits.
 */
namespace com.tormera.modules.impl.nlayout.@event
{
    using System;
    using com.tormera.modules.nlayout.algorithm;
    using com.tormera.modules.nlayout.@event;
    using com.tormera.modules.nlayout.identification;
    using com.tormera.modules.nlayout.util;

    #region com.tormera.modules.impl.nlayout.event.EventFactoryImpl
    
    /// <summary> Constructs a new <code>EventFactoryImpl</code>.
    /// </summary>
    public class EventFactoryImpl : com.tormera.modules.nlayout.@event.EventFactory
    {
        #region Method EventFactoryImpl.createLabelsResetedRequest(GraphElementId)
        
        /// <summary> Returns an instance of <code>LabelsResetedRequest</code>.
        /// </summary>
        public virtual com.tormera.modules.nlayout.@event.LabelsResetedRequest createLabelsResetedRequest(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
        {
            // The labels list stays null until addLabelInfo is first called, so getLabelsInfos
            // returns null for a fresh request.
            return new LabelsResetedRequestImpl(edgeId);
        }
        #endregion
        
        #region Method EventFactoryImpl.createBodyPredictionRequest(GraphElementId)
        
        /// <summary> Returns an instance of <code>BodyPredictionRequest</code>.
        /// </summary>
        public virtual com.tormera.modules.nlayout.@event.BodyPredictionRequest createBodyPredictionRequest(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
        {
            return new BodyPredictionRequestImpl(edgeId);
        }
        #endregion
        
        #region Method EventFactoryImpl.createLayoutRequest()
        
        /// <summary> Returns an instance of <code>LayoutRequest</code>.
        /// </summary>
        public virtual LayoutRequest createLayoutRequest()
        {
            // No algorithm name, print options or created elements are set, so
            // thereAreNoCreatedElements returns true and the visible area proportion reads 0.0
            // until it is set.
            return new LayoutRequestImpl();
        }
        #endregion
        
        #region Method EventFactoryImpl.createLayoutRequest(String)

        public virtual LayoutRequest createLayoutRequest(System.String algorithmName)
        {
            return new LayoutRequestImpl(algorithmName);
        }

        #endregion

        #region Method EventFactoryImpl.createManagerResponse()

        public virtual ManagerResponse createManagerResponse()
        {
            return new com.tormera.modules.impl.nlayout.algorithm.ManagerResponseImpl();
        }

        #endregion

        #region Method EventFactoryImpl.createEdgeReshapeInstructions()

        public virtual com.tormera.modules.nlayout.@event.ReshapeInstructions.Edge createEdgeReshapeInstructions()
        {
            // The EdgeImpl constructor sets only bit 1 of the constraint mask (value 2), which is
            // the index EdgeHelperImpl passes to getBoolConstraint before positioning labels;
            // VertexImpl in the next method starts with the mask at 0.
            return new com.tormera.modules.impl.nlayout.@event.ReshapeInstructionsImpl.EdgeImpl();
        }
        #endregion

        #region Method EventFactoryImpl.createVertexReshapeInstructions()

        public virtual com.tormera.modules.nlayout.@event.ReshapeInstructions.Vertex createVertexReshapeInstructions()
        {
            return new com.tormera.modules.impl.nlayout.@event.ReshapeInstructionsImpl.VertexImpl();
        }
        #endregion

        #region Method EventFactoryImpl.createPrintOptions(Dimension,Dimension)
        
        public virtual com.tormera.modules.nlayout.@event.PrintOptions createPrintOptions(java.awt.Dimension pageSize, java.awt.Dimension fieldSize)
        {
            return new com.tormera.modules.impl.nlayout.@event.PrintOptionsImpl(pageSize, fieldSize);
        }
        #endregion
    }
    #endregion
}
