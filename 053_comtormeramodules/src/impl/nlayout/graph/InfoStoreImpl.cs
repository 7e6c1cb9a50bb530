/*
 * Keeps layout info objects for vertices and edges in two separate hash maps keyed by each info's
 * GraphElementId, and answers lookups, counts and iteration over them. Neither map exists until
 * the first non-null info of its kind is added, so every reader checks for null and treats a
 * missing map as an empty store. Adding with an id already present replaces the stored info, so
 * each id holds at most one info. The hierarchy-ordered view sorts a fresh copy of the vertex
 * infos and leaves the map untouched. ToString borrows a pooled StringBuffer and hands it back
 * once the text is built.
 */
using System;
using System.Collections;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.impl.nlayout.util;

namespace com.tormera.modules.impl.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/InfoStore;")]
	public class InfoStoreImpl : com.tormera.modules.nlayout.graph.InfoStore
	{
		/// <summary>
		/// Created by the first addVertexInfo call that gets a non-null info, even when that info's
		/// id is null; null before then.
		/// </summary>
		private java.util.Map myVertexInfos;
		private java.util.Map myEdgeInfos;
		
		public InfoStoreImpl()
		{
		}// end of constructor
		
		/// <summary>
		/// A null info or an info with a null id is dropped without error; an equal id overwrites
		/// the earlier entry.
		/// </summary>
		public virtual void addVertexInfo(com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo)
		{
			if (vertexInfo == null)
			{
				return;
			}
			if (myVertexInfos == null)
			{
				myVertexInfos = new java.util.HashMap();
			}
			com.tormera.modules.nlayout.identification.GraphElementId id = vertexInfo.getId();

			if (id != null)
			{
				myVertexInfos.put(id, vertexInfo);
			}
			
			return;
		}// end of addVertexInfo
		
		/// <summary>
		/// Same rules as addVertexInfo, applied to the edge map.
		/// </summary>
		public virtual void addEdgeInfo(com.tormera.modules.nlayout.graph.Edge.Info edgeInfo)
		{
			if (edgeInfo == null)
			{
				return;
			}
			if (myEdgeInfos == null)
			{
				myEdgeInfos = new java.util.HashMap();
			}
			com.tormera.modules.nlayout.identification.GraphElementId id = edgeInfo.getId();
			if (id != null)
			{
				myEdgeInfos.put(id, edgeInfo);
			}
		}// end of addEdgeInfo
		
		/// <summary>
		/// An unknown id, or any call made before a vertex info was added, leaves the store as it
		/// is.
		/// </summary>
		public virtual void removeVertexInfo(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			if (myVertexInfos == null)
			{
				return;
			}
			myVertexInfos.remove(vertexId);
		}// end of removeVertexInfo
		
		public virtual void removeEdgeInfo(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
		{
			if (myEdgeInfos == null)
			{
				return;
			}
			myEdgeInfos.remove(edgeId);
		}// end of removeEdgeInfo
		
		public virtual java.util.Iterator vertexInfos()
		{
			return myVertexInfos != null ? myVertexInfos.values().iterator() : CollectionUtil.EMPTY_ITERATOR;
		}// end of vertexInfos
		
		/// <summary>
		/// Copies the vertex infos into a new list sized to the map, and the graph util orders that
		/// copy with the flag set to true; the map and its iteration order stay unchanged.
		/// </summary>
		public virtual java.util.Iterator getVerticesInfosAccordingToHierarchy()
		{
			if (myVertexInfos == null)
			{
				return CollectionUtil.EMPTY_ITERATOR;
			}
			java.util.List vertices = new java.util.ArrayList(myVertexInfos.size());
			CollectionUtil.appendToList(vertices, myVertexInfos.values().iterator());
			com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil().orderVertices(vertices, true);
			return vertices.iterator();
		}// end of getVerticesInfosAccordingToHierarchy
		
		public virtual java.util.Iterator edgeInfos()
		{
			return myEdgeInfos != null ? myEdgeInfos.values().iterator() : CollectionUtil.EMPTY_ITERATOR;
		}// end of edgeInfos
		
		/// <summary>
		/// True both when no edge info was ever added and when all edge infos have since been
		/// removed.
		/// </summary>
		public virtual bool thereIsNoEdgeInfo()
		{
			return myEdgeInfos == null || myEdgeInfos.size() == 0 ? true : false;
		}// end of thereIsNoEdgeInfo
		
		public virtual bool thereIsNoVertexInfo()
		{
			return myVertexInfos == null || myVertexInfos.size() == 0 ? true : false;
		}// end of thereIsNoVertexInfo
		
		/// <summary>
		/// False when the map was never created, so a lookup before any add is safe.
		/// </summary>
		public virtual bool containsInfoForVertex(com.tormera.modules.nlayout.identification.GraphElementId vertexId)
		{
			return myVertexInfos == null || !myVertexInfos.containsKey(vertexId) ? false : true;
		}// end of containsInfoForVertex
		
		public virtual bool containsInfoForEdge(com.tormera.modules.nlayout.identification.GraphElementId edgeId)
		{
			return myEdgeInfos == null || !myEdgeInfos.containsKey(edgeId) ? false : true;
		}// end of containsInfoForEdge
		
		public virtual int verticesAmount()
		{
			return myVertexInfos != null ? myVertexInfos.size() : 0;
		}// end of verticesAmount
		
		public virtual int edgesAmount()
		{
		    return myEdgeInfos != null ? myEdgeInfos.size() : 0;
		}// end of edgesAmount

        public override string ToString()
        {
            // The buffer comes from the shared object pool and goes back at the end of this
            // method.
            java.lang.StringBuffer buf = (java.lang.StringBuffer)com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
            buf.append("info store: \n\tvertices infos:\n");
            // Configures CollectionUtil's map-entry printing, a new line plus tab before each
            // entry and a colon between key and value, before both printMap calls use it.
            CollectionUtil.setMapEntryPrintingAttributes("\n\t", ":", "");
            ObjectPrinter keyPrinter = ObjectPrinter.IdedElementPrinter.getPrinter();
            ObjectPrinter valuePrinter = ObjectPrinter.DefaultPrinter.getPrinter();
            buf.append(CollectionUtil.printMap(myVertexInfos, keyPrinter, valuePrinter));
            buf.append("\n\tedges infos:\n");
            buf.append(CollectionUtil.printMap(myEdgeInfos, keyPrinter, valuePrinter));
            // The text is taken before the buffer returns to the pool, where it may be handed out
            // again.
            global::System.String ret = buf.ToString();
            com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(buf);
            return ret;
        }//end ToString
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//end of MemberwiseClone
	}
}
