/*
 * Base for graph elements that holds an attached data object and a parent vertex, with a nested
 * descriptor that carries the element's id. Subclasses supply geometry, copying, the id and
 * scanning. getParentGraph walks the parent links upward to find the nearest enclosing graph.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	using Graph = com.tormera.modules.nlayout.graph.Graph;
	using GraphElement = com.tormera.modules.nlayout.graph.GraphElement;
	using Vertex = com.tormera.modules.nlayout.graph.Vertex;
	using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
	
	public abstract class GraphElementImpl : GraphElement
	{
		public abstract class DescriptorImpl : GraphElement.Descriptor
		{
			public GraphElementId myId;
			
			public DescriptorImpl(GraphElementId id)
			{
				myId = id;
			}
			public virtual GraphElementId getId()
			{
				return myId;
			}
			public virtual void  setId(GraphElementId id)
			{
				myId = id;
			}
			public virtual void  readFrom(GraphElement.Descriptor descriptor)
			{
			}
			public override System.String ToString()
			{
				return "id=" + myId;
			}
		}
		public object myData;
		public Vertex myParent;
		public abstract void  applyParallelTranslation(int shiftX, int shiftY);
		public abstract java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage);
		public abstract GraphElement getCopy();
		public abstract GraphElementId getId();
		public abstract GraphElement.Info getInfo();
		public abstract void  scan(GraphElement elementToScan);
		public abstract void  scanCoordinates(GraphElement elementToScan);
		public virtual void  setData(System.Object data)
		{
			myData = data;
		}
		public virtual System.Object getData()
		{
			return myData;
		}
		public virtual Vertex getParent()
		{
			return myParent;
		}
		public virtual void  setParent(Vertex parent)
		{
			myParent = parent;
		}
		public virtual Graph getParentGraph()
		{
			// The walk starts at the parent, not at this element, so a graph is never returned for
			// itself. The loop stops at the first Graph on the chain, or yields null once the
			// chain runs out.
			for (Vertex v = myParent; v != null; v = v.getParent())
			{
				if (v is Graph)
				{
					return (Graph) v;
				}
			}
			return null;
		}
		public override System.String ToString()
		{
			// Prints only the parent's id, or the word null when there is no parent, rather than
			// the parent object itself.
			return "par=" + ((myParent != null)?"" + myParent.getId():"null");
		}
	}
}
