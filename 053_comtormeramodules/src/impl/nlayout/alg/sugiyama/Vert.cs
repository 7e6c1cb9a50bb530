using System;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;
using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;
namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	/// <summary> A layered vertex is a vertex in a particular layer with
	/// some fields that are used for determining the ordering of vertices
	/// within the layer.
	/// 
	/// </summary>
	public class Vert:Layered
	{
		/// <summary> Label the vertex.</summary>
		/// <returns>  the vertex corresponding to the information in vert
		/// </returns>
		public virtual Vertex getVertexRO()
		{
			return this.vertexRO;
		}

		 /// <summary> Get the loop offset.
		/// 
		/// </summary>
		/// <returns> an integer presents the offset
		/// </returns>
		public virtual int getLoopOffset()
		{
			return this.loopOffset;
		}
			
		/// <summary>
		/// Offset used when placing loop edges on this vertex.
		/// </summary>
		public virtual void setLoopOffset(int loopOffset)
		{
			this.loopOffset = loopOffset;
		}

		private Vertex vertexRO;
		private int loopOffset;
		
		/// <summary> A guardian for vertex protection</summary>
		
		public new static readonly ObjectManager.Guardian GUARDIAN = new VertGuardian();
		
		/// <summary> A constructor with no parameters. To create a new instance
		/// can not be called directly.
		/// </summary>
		private Vert() : base()
		{
			// the dummy vertex is not a bend
			this.myIsBend = false;
		}
		
		/// <summary> Label the information for initialization layout investigation.</summary>
		/// <param name="layerNo">the number of the layer resident
		/// </param>
		/// <param name="vertexRO">the vertex to be splitted
		/// </param>
		public virtual void init(int layerNo, Vertex vertexRO)
		{
			// Layer number goes through the base class, then the wrapped graph vertex is stored.
			base.init(layerNo);
			this.vertexRO = vertexRO;
		}

        /// <summary> Used in tracking the layout process.
		/// 
		/// </summary>
		/// <returns> a string containing the information of the dummy vertex
		/// </returns>
		public override System.String ToString()
		{
			// Needs vertexRO to be non-null, which means init has been called.
			Vertex.Descriptor d = vertexRO.getDescriptor();
			return new System.Text.StringBuilder().Append("Vert:").Append(base.ToString()).Append(";vert:[id=").Append(vertexRO.getId()).Append(",bnds=(").Append(d.getX()).Append(", ").Append(d.getY()).Append(" ").Append(d.getWidth()).Append("x").Append(d.getHeight()).Append(")]").ToString();
		}
		
		/// <summary>
		/// Clears the vertex reference and loop offset so a pooled Vert carries nothing over from a
		/// previous layout.
		/// </summary>
		public override void clear()
		{
			base.clear();
			vertexRO = null;
			loopOffset = 0;
			// Restored after base.clear so that a recycled Vert is never taken for a bend.
			myIsBend = false;
		}

		#region Nested Typs

		//-------------------------------------------------------------------------
		// A Guardian Class for Vertex
		//-------------------------------------------------------------------------
		
		public class VertGuardian:ObjectManager.Guardian
		{
			/// <summary>
			/// Called by the object manager when an instance is returned to the pool.
			/// </summary>
			public virtual void  clear(System.Object o)
			{
				((Vert) o).clear();
			}
			
			/// <summary>
			/// The only way to create a Vert, since its constructor is private.
			/// </summary>
			public virtual System.Object create()
			{
				return new Vert();
			}
			
			public VertGuardian(): base()
			{
			}
		}
		#endregion
	}
}
