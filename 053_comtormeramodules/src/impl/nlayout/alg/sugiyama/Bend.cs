using System;
using System.Text;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	/// <summary> A layered dummy vertex of an edge is a point where that edge, in one layer and is continued in the next layer. A bend has an edge element and plays an ordering role in the layered layout algorithm.
	/// 
	/// </summary>
	public class Bend:Layered
	{
		 /// <summary> Label the position information</summary>
		/// <returns> an integer presenting the position in the view layout
		/// </returns>
		public virtual int getPos()
		{
			return this.position;
		}
		
		/// <summary>
		/// Position within the layer, used when ordering the layer's vertexes.
		/// </summary>
		public virtual void setPos(int pos)
		{
			this.position = pos;
		}
		
		 /// <summary> Get the auxiliary position information.
		/// 
		/// </summary>
		/// <returns> an integer presenting the auxiliary position in the view layout
		/// </returns>
		public virtual int getAuxPos()
		{
			return this.auxPosition;
		}
		
		/// <summary>
		/// Secondary position kept next to the main one, so a new ordering can be built without
		/// overwriting the current one.
		/// </summary>
		public virtual void setAuxPos(int auxPos)
		{
			this.auxPosition = auxPos;
		}
		
		 /// <summary> Label the size infomation.</summary>
		/// <returns> an integer presenting the size in the view layout
		/// </returns>
		public virtual int getSize()
		{
			return this.size;
		}
		
		public virtual void setSize(int size)
		{
			this.size = size;
		}
		
		 /// <summary> Get the edge guided by current dummy vertex. It contains the current dummy vertex is a bend of the edge.
		/// 
		/// </summary>
		public virtual Edge getEdgeRO()
		{
			return this.edgeRO;
		}
		
		/// <summary>
		/// Index telling which section of the original edge this bend stands for.
		/// </summary>
		public virtual int getNoAtEdge()
		{
			return this.noAtEdge;
		}

        private int position;
		private int auxPosition;
		private int size;
		//original link that should be split.
		private Edge edgeRO;
		private int noAtEdge;
		
		/// <summary> A guardian for vertex protection</summary>
		
		public new static readonly ObjectManager.Guardian GUARDIAN = new BendGuardian();
		
		/// <summary> A constructor with no parameters. To create a new instance
		/// can not be called directly.
		/// </summary>
		private Bend() : base()
		{
			// the dummy vertex is a bend
			this.myIsBend = true;
		}
	
        /// <summary> Label the information for initialization layout investigation.</summary>
		/// <param name="layerNo">the number of the layer resident
		/// </param>
		/// <param name="edgeRO">the edge guided by the current bend
		/// </param>
		/// <param name="noAtEdge">indicating which part on the original edge intersects with this dummy vertex
		/// 
		/// </param>
		public virtual void init(int layerNo, Edge edgeRO, int noAtEdge)
		{
			// Layer data is set through the base class first, then the edge-specific fields are
			// filled in.
			base.init(layerNo);
			this.edgeRO = edgeRO;
			this.noAtEdge = noAtEdge;
		}

        /// <summary> Used in tacking the layout process.
		/// 
		/// </summary>
		/// <returns> a string containing the information of the dummy vertex
		/// </returns>
		public override System.String ToString()
		{
			// Reads edgeRO.getId(), so init must have been called with a non-null edge before this
			// is used.
			return new System.Text.StringBuilder().Append("Bend:").Append(base.ToString()).Append(";(ps, sz)=(").Append(position).Append(", ").Append(size).Append(");(edge, no)=").Append(edgeRO.getId()).Append(", ").Append(noAtEdge).Append(").").ToString();
		}

        /// <summary>
        /// Returns a pooled Bend to its empty state so the guardian can hand the same instance out
        /// again for a different edge.
        /// </summary>
        public override void clear()
		{
			base.clear();
			position = 0;
			auxPosition = 0;
			size = 0;
			edgeRO = null;
			// Set again after base.clear so that a recycled instance is still marked as a bend,
			// whatever the base class resets.
			myIsBend = true;
		}
		
		
		//-------------------------------------------------------------------------
		// A Guardian Class for Bend
		//-------------------------------------------------------------------------
		public class BendGuardian : ObjectManager.Guardian
		{
			
			/// <summary>
			/// Called by the object manager before an instance goes back into the pool.
			/// </summary>
			public virtual void  clear(System.Object o)
			{
				((Bend)o).clear();
			}
			
			/// <summary>
			/// The only way to create a Bend, since its constructor is private.
			/// </summary>
			public virtual System.Object create()
			{
				return new Bend();
			}
			
			public BendGuardian() : base()
			{
			}
		}
	}
}
