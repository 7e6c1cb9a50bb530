/*
 * Collects trees in a TreeMap keyed by the id of each tree's entry vertex, so ids are iterated and
 * printed in the map's key order, and adding a second tree with the same entry id replaces the
 * first.
 */
namespace com.tormera.modules.impl.nlayout.graph
{
	using com.ms.vjsharp.cor;
	using System;
	
	
	[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Forest;")]
	public class ForestImpl : com.tormera.modules.nlayout.graph.Forest
	{
		private java.util.TreeMap treeMap;
		
		public ForestImpl() : base()
		{
			treeMap = new java.util.TreeMap();
		}
		
		public virtual void  addTree(com.tormera.modules.nlayout.graph.Tree tree)
		{
			// The key is read when the tree is added; a later change to the tree's entry vertex
			// does not move it to a new key.
			treeMap.put(tree.getEntryVertex().getId(), tree);
		}
		
		public virtual com.tormera.modules.nlayout.graph.Tree getTree(com.tormera.modules.nlayout.identification.GraphElementId entryVertexId)
		{
			// Returns null when no tree has that entry vertex id.
			return (com.tormera.modules.nlayout.graph.Tree) treeMap.get(entryVertexId);
		}
		
		public virtual java.util.Iterator getEntryVerticesIds()
		{
			return treeMap.keySet().iterator();
		}
		
		public override System.String ToString()
		{
			java.lang.StringBuffer strRepr = new java.lang.StringBuffer("Forest = [trees:\n");
			
			for (java.util.Iterator entryIds = treeMap.keySet().iterator(); entryIds.hasNext(); )
			{
				strRepr.append(treeMap.get(entryIds.next()).ToString());
				strRepr.append("\n");
			}
			strRepr.append("]\n");
			
			return strRepr.ToString();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
