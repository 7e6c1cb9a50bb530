/*
 * Holds a subset of graph elements in two lazily created hash maps keyed by element id, one for
 * vertices (case 1) and one for edges (case 2). Every query and mutator takes a case byte, and
 * case 3 addresses both maps. Queries combine the results of the two maps, while adds and removes
 * route each element through getValidCase. Maps are created only on first insertion via ensureMap,
 * so every reader treats a null map as empty. replenish and removeAll walk the cases list to merge
 * or subtract another subset one case at a time.
 */
using com.ms.vjsharp.cor;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;
using java.lang;
using java.util;

namespace com.tormera.modules.impl.nlayout.graph

{
	
	public class GraphSubsetImpl : com.tormera.modules.nlayout.graph.GraphSubset
	{
		/// <summary>
		/// Case 3 reports empty only when both maps are empty; other cases check the single map
		/// that getMap returns.
		/// </summary>
		override public bool isEmpty(sbyte someCase)
		{
			int tmp_0;
			if (someCase != (sbyte) 3)
			{
				if (!CollectionUtil.mapIsEmpty(getMap(someCase)))
					tmp_0 = 0;
				else
					tmp_0 = 1;
			}
			else if (!CollectionUtil.mapIsEmpty(vertices) || !CollectionUtil.mapIsEmpty(edges))
				tmp_0 = 0;
			else
				tmp_0 = 1;
			return tmp_0 != 0;
		}
		
		/// <summary>
		/// Skips null elements; an element whose id is already present replaces the earlier entry.
		/// </summary>
		private void  putElements(java.util.Iterator iterator, java.util.HashMap hashMap)
		{
			while (iterator.hasNext())
			{
				com.tormera.modules.nlayout.graph.GraphElement graphElement = (com.tormera.modules.nlayout.graph.GraphElement) iterator.next();
				if (graphElement != null)
					hashMap.put(graphElement.getId(), (System.Object) graphElement);
			}
		}
		
		/// <summary>
		/// Returns the live map, or null for case 3 or any unknown case, and also null for case 1
		/// or 2 before ensureMap has created that map.
		/// </summary>
		virtual public java.util.HashMap getMap(sbyte someCase)
		{
			switch (someCase)
			{
				
				case 1: 
					return vertices;
				
				case 2: 
					return edges;

                default: 
					return null;
				
			}
		}

        /// <summary>
        /// Case 3 delegates to iterateAll; a missing map yields the shared empty iterator rather
        /// than null.
        /// </summary>
        override public java.util.Iterator get(sbyte someCase)
        {
            if (someCase == (sbyte)3)
            {
                return iterateAll();
            }
            java.util.HashMap hashMap = getMap(someCase);

            return (hashMap != null) ? hashMap.values().iterator() : CollectionUtil.EMPTY_ITERATOR;
        }
		
		/// <summary>
		/// Avoids building a combined iterator when one side is empty: with 2 vertices and no
		/// edges, the vertex iterator is returned alone. Only when both maps hold entries are the
		/// two iterators wrapped together, vertices first.
		/// </summary>
		private java.util.Iterator  iterateAll()
		{
			bool bool4 = CollectionUtil.mapIsEmpty(vertices); bool bool3 = CollectionUtil.mapIsEmpty(edges);
            if (bool4)
            {
                if (bool3)
                {
                    return CollectionUtil.EMPTY_ITERATOR;
                }
            }
			if (!bool4)
				if (bool3)
					return vertices.values().iterator();
			if (bool4 && !bool3)
				return edges.values().iterator();
			return new com.tormera.modules.impl.nlayout.util.Iterators(vertices.values().iterator(), edges.values().iterator());
		}
		
		/// <summary>
		/// For case 3 the vertex map is searched first, so an id present in both maps resolves to
		/// the vertex.
		/// </summary>
		override public com.tormera.modules.nlayout.graph.GraphElement get(com.tormera.modules.nlayout.identification.GraphElementId elementId, sbyte someCase)
		{
			System.Object object_Renamed;
			if (someCase == (sbyte) 3)
			{
				object_Renamed = (vertices != null)?vertices.get(elementId):null;
				return (com.tormera.modules.nlayout.graph.GraphElement) ((object_Renamed == null)?((edges != null)?edges.get(elementId):null):object_Renamed);
			}
			java.util.HashMap hashMap = getMap(someCase);
			return (com.tormera.modules.nlayout.graph.GraphElement) ((hashMap != null)?hashMap.get(elementId):null);
		}
		
		override public bool contains(com.tormera.modules.nlayout.identification.GraphElementId elementId, sbyte someCase)
		{
			if (someCase == (sbyte) 3)
				return contains(elementId, (sbyte) 1)?true:contains(elementId, (sbyte) 2);
			java.util.HashMap hashMap = getMap(someCase);
			return (hashMap != null)?hashMap.containsKey(elementId):false;
		}
		
		/// <summary>
		/// Case 3 sums the two counts, so an id stored in both maps is counted twice.
		/// </summary>
		override public int getSize(sbyte someCase)
		{
			if (someCase == (sbyte) 3)
				return getSize((sbyte) 1) + getSize((sbyte) 2);
			java.util.HashMap hashMap = getMap(someCase);
			return (hashMap != null)?hashMap.size():0;
		}
		
		/// <summary>
		/// Returns true only for cases 1 and 2, creating the map if needed; callers use false to
		/// skip work for case 3 or unknown cases.
		/// </summary>
		private bool  ensureMap(sbyte someCase)
		{
			switch (someCase)
			{
				
				case 1: 
					if (vertices == null)
						vertices = new java.util.HashMap();
					return true;
				
				case 2: 
					if (edges == null)
						edges = new java.util.HashMap();
					return true;
				
				default: 
					return false;
				
			}
		}
		
		/// <summary>
		/// Case 3 is resolved to 1 or 2 from the element's type before the map is ensured, so a
		/// case 3 add always lands in a real map.
		/// </summary>
		override public void  addTo(com.tormera.modules.nlayout.graph.GraphElement element, sbyte someCase)
		{
			if (element == null)
				return ;
			if (someCase == (sbyte) 3)
				someCase = getValidCase(element);
			if (ensureMap(someCase))
				getMap(someCase).put(element.getId(), (System.Object) element);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		virtual public sbyte getValidCase(com.tormera.modules.nlayout.graph.GraphElement element)
		{
			// Any element that isn't a Vertex is classed as an edge.
			return !(element is com.tormera.modules.nlayout.graph.Vertex)?(sbyte) 2:(sbyte) 1;
		}
		
		override public void  addAllTo(java.util.Iterator elements, sbyte someCase)
		{
			if (elements == null)
				return ;
			// For case 3 every element is added individually, which exhausts the iterator;
			// ensureMap then returns false for case 3, so the method returns without a second
			// pass.
			if (someCase == (sbyte) 3)
				this.addAllByValidCase(elements);
			if (!ensureMap(someCase))
				return ;
			putElements(elements, getMap(someCase));
		}
		
		private void  addAllByValidCase(java.util.Iterator iterator)
		{
			for (; iterator.hasNext(); )
				addTo((com.tormera.modules.nlayout.graph.GraphElement) iterator.next(), (sbyte) 3);
		}
		
		/// <summary>
		/// Removal never creates a map; when the resolved case has no map the call does nothing.
		/// </summary>
		override public void  removeFrom(com.tormera.modules.nlayout.graph.GraphElement element, sbyte someCase)
		{
			if (element == null)
				return ;
			if (someCase == (sbyte) 3)
				someCase = getValidCase(element);
			java.util.HashMap hashMap = getMap(someCase);
			if (hashMap != null)
				hashMap.remove(element.getId());
		}
		
		override public void  replenish(com.tormera.modules.nlayout.graph.GraphSubset replenisher)
		{
			if (replenisher == null)
				return ;
			java.util.List becases = cases();
			for (int ind = 0; ind < becases.size(); ind++)
			{
				sbyte aCase = ((java.lang.Byte) becases.get(ind)).byteValue();
				// Reads the other subset's maps directly, so the replenisher must be a
				// GraphSubsetImpl; putAll overwrites entries with equal ids.
				java.util.HashMap hashMap = ((GraphSubsetImpl) replenisher).getMap(aCase);
				if (hashMap == null)
					continue;
				java.util.HashMap hashMap1 = getMap(aCase);
				if (hashMap1 == null)
				{
					ensureMap(aCase);
					hashMap1 = getMap(aCase);
				}
				hashMap1.putAll(hashMap);
			}
		}
		
		override public void  removeAll(com.tormera.modules.nlayout.graph.GraphSubset decreaser)
		{
			if (decreaser == null)
				return ;
			java.util.List becases = cases();
			for (int ind = 0; ind < becases.size(); ind++)
			{
				sbyte aCase = ((java.lang.Byte) becases.get(ind)).byteValue();
				// Removes by id, so an element here whose id matches one in the decreaser is
				// removed even if the objects differ.
				java.util.Iterator iterator_Renamed = decreaser.get(aCase);
				java.util.HashMap hashMap = getMap(aCase);
				if (hashMap == null)
					continue;
				while (iterator_Renamed.hasNext())
				{
					hashMap.remove(((com.tormera.modules.nlayout.graph.GraphElement) iterator_Renamed.next()).getId());
				}
			}
		}
		
		/// <summary>
		/// Lists only the two concrete cases and builds a new list on each call, so callers may
		/// modify it.
		/// </summary>
		public static java.util.ArrayList cases()
		{
			java.util.ArrayList list = new java.util.ArrayList();
			list.add(new java.lang.Byte((sbyte) 1));
			list.add(new java.lang.Byte((sbyte) 2));
			return list;
		}
		
		public static System.String getCaseName(sbyte someCase)
		{
			if (someCase == (sbyte) 1)
				return "vertex";
			if (someCase == (sbyte) 2)
				return "edge";
			if (someCase == (sbyte) 3)
				return "unknown";
			return "wrong";
		}
		
		override public System.String ToString()
		{
			java.lang.StringBuffer buff = new java.lang.StringBuffer("GraphSubset:");
			buff.append("\nvertices:");
			appendMap(vertices, buff);
			buff.append("\nedges:");
			appendMap(edges, buff);
			return buff.ToString();
		}
		
		/// <summary>
		/// Null or empty maps print "empty"; otherwise each value is written on its own line in the
		/// map's iteration order.
		/// </summary>
		private void  appendMap(java.util.Map map, java.lang.StringBuffer buff)
		{
			if (CollectionUtil.mapIsEmpty(map))
			{
				buff.append("empty\n");
				return ;
			}
			System.String newLine = "\n";
			java.util.Iterator iterator_Renamed = map.keySet().iterator();
			buff.append(newLine);
			while (iterator_Renamed.hasNext())
			{
				buff.append(map.get(iterator_Renamed.next()));
				buff.append(newLine);
			}
		}
		
		/// <summary>
		/// Empties the maps but keeps them allocated, so later adds reuse them.
		/// </summary>
		override public void  clear()
		{
			if (vertices != null)
				vertices.clear();
			if (edges != null)
				edges.clear();
		}
		
		private java.util.HashMap vertices, edges;
	}
}
