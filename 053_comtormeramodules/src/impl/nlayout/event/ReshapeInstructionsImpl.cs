namespace com.tormera.modules.impl.nlayout.@event
{
    using com.tormera.modules.nlayout.@event;
    using com.tormera.modules.nlayout.util;
    using com.tormera.modules.impl.nlayout.util;

    #region com.tormera.modules.impl.nlayout.event.ReshapeInstructionsImpl
    
    /// <summary>
    /// Base for the edge and vertex reshape instructions. Each subclass defines its own default
    /// bits in resetDefault.
    /// </summary>
    public class ReshapeInstructionsImpl : com.tormera.modules.impl.nlayout.util.ConstraintSetImpl, com.tormera.modules.nlayout.@event.ReshapeInstructions
    {
        #region Class ReshapeInstructions.EdgeImpl
        
        /// <summary> Creates a new <code>Edge</code> instance.
        /// <b>Note:</b>Initializes each constraint according to 
        /// {@link #EdgeImpl}.
        /// </summary>
        public class EdgeImpl : ReshapeInstructionsImpl, com.tormera.modules.nlayout.@event.ReshapeInstructions.Edge
        {
            #region Constructor ReshapeInstructionsImpl.EdgeImpl()
            
            public EdgeImpl() : base()
            {
                // The base constructor does not set the edge defaults, so they are applied here.
                resetDefault();
            }
            #endregion
            
            #region Method EdgeImpl.resetDefault()
            
            public override void resetDefault()
            {
                // 1 << 1 is 2, so only boolean constraint 1 is on and every other bit is cleared.
                myBoolConstraints = 1 << 1;
            }
            #endregion

            #region Method EdgeImpl.getCopy()
            
            public override ConstraintSet getCopy()
            {
                EdgeImpl instructions;
                
                instructions = new EdgeImpl();
                // A fresh EdgeImpl already has the defaults set, and readFrom then overwrites them
                // with this instance's constraints.
                instructions.readFrom(this);
                
                return instructions;
            }
            #endregion
	    }
        #endregion
        
        #region Class ReshapeInstructions.VertexImpl
        
        /// <summary> 
        /// <code>ReshapeInstructions.VertexImpl</code> represents parameters used in the operation
        /// of writing the vertex information to the layout description.
        /// </summary>
        
        public class VertexImpl : ReshapeInstructionsImpl, com.tormera.modules.nlayout.@event.ReshapeInstructions.Vertex
        {
            #region Constructor ReshapeInstructionsImpl.VertexImpl()
            
            /// <summary> Creates a new <code>VertexImpl</code>.
            /// <p>
            /// <b>Note:</b>Initializes each constraint according 
            /// to {@link #VertexImpl} description.
            /// </summary>
            public VertexImpl() : base()
            {
                // The vertex default has every boolean constraint off.
                resetDefault();
            }
            #endregion
            
            #region Method ReshapeInstructionsImpl.VertexImpl.getCopy()

            /// <summary> 
            /// Returns copy of this <code>ReshapeInstructionsImpl.VertexImpl</code>.
            /// </summary>
            public override ConstraintSet getCopy()
            {

                VertexImpl instructions;
                
                instructions = new VertexImpl();
                // The copy keeps the VertexImpl type, so getCopy on a vertex never returns the
                // edge variant.
                instructions.readFrom(this);
                
                return instructions;
            }
            #endregion

            #region Method ReshapeInstructionsImpl.VertexImpl.resetDefault()
            
            /// <summary> Resets the constraints
            /// to the default.
            /// </summary>
            public override void  resetDefault()
            {

                // All bits are cleared, unlike the edge default, which keeps bit 1 set.
                myBoolConstraints = 0;

            }
            #endregion
            
        }
	#endregion
    }
    #endregion
}
