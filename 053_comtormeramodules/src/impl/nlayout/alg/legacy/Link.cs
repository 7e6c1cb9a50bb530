/*
 * Holds a vertex, an edge and an integer direction code in public fields set by the constructor;
 * the no-argument constructor leaves both references null and the code 0.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public sealed class Link
	{
		public Vertex myVertex;
	
		public Edge myEdge;
	
		public int iDirected;
	
		public Link()
		{
			myVertex=null;
			myEdge=null;
		}
	
		public Link(Vertex v, Edge e, int i_Directed)
		{
			myVertex=null;
			myEdge=null;
	
			myVertex=v;
			myEdge=e;	
			iDirected=i_Directed;
		}
		
		
		public Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
