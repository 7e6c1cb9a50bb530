/*
 * Stores a rooted tree in two places that must stay in step. The inherited graph holds the vertex
 * and edge objects, while the TreeStructure field records the root id, parent links, child order
 * and the edge binding each child to its parent. addNode writes both, while the addVertex and
 * addEdge overrides return false without adding anything. Shape queries (parents, siblings,
 * leaves, depth, emptiness) go to the structure, and the ids they return are turned back into
 * objects through the base graph. Removal asks the structure for the ids it dropped and deletes
 * each one from the graph.
 */
using System;
using java.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.impl.nlayout.graph
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/Tree;")]
    public class TreeImpl : GraphImpl, Tree
    {
        /// <summary>
        /// Holds ids only, never vertex or edge objects; every node in it should also exist in the
        /// base graph.
        /// </summary>
        private TreeStructure structure;

        /// <summary>
        /// Adds the entry vertex with no parent and no bind edge, then records it as root. The
        /// vertex object is stored as given, not copied.
        /// </summary>
        public TreeImpl(GraphElementId id, Vertex entryVertex)
            : this(id)
        {
            this.addNode(entryVertex, null, null);
            structure.setRootId(entryVertex.getId());
        }

        public TreeImpl(GraphElementId id)
            : base(id)
        {
            structure = new com.tormera.modules.impl.nlayout.graph.structure.impl.tree.TopologyStructure();
        }

        public virtual Vertex getEntryVertex()
        {
            GraphElementId rootId = structure.getRootId();
            // An empty tree has no root id, which gives null here.
            if (rootId == null)
            {
                return null;
            }
            return base.getVertex(structure.getRootId());
        }

        public virtual GraphElementId getEntryVertexId()
        {
            return structure.getRootId();
        }

        /// <summary>
        /// A null vertex, or one not already in the graph, is ignored and leaves the current root
        /// unchanged. Only the root id is set; parent links in the structure are not rearranged.
        /// </summary>
        public virtual void setEntryVertex(Vertex newEntryVertex)
        {
            if (newEntryVertex == null)
            {
                return ;
            }
            GraphElementId vertexId = newEntryVertex.getId();
            if (base.containsVertex(vertexId))
            {
                structure.setRootId(vertexId);
            }
        }

        public override System.String ToString()
        {
            return new java.lang.StringBuffer().append("Tree: entreVertexId = ").append((object)this.getEntryVertexId()).append(";\n").append(" structure: ").append((object)structure).append("\n").append(base.ToString()).ToString
                ();
        }

        /// <summary>
        /// All four add methods return false without adding, so nodes enter only through addNode.
        /// </summary>
        public virtual bool addVertex(GraphElementId vertexId)
        {
            return false;
        }

        public override bool addVertex(Vertex vertex)
        {
            return false;
        }

        public virtual bool addEdge(GraphElementId edgeId)
        {
            return false;
        }

        public override bool addEdge(Edge edge)
        {
            return false;
        }

        public virtual void addNode(Vertex vertex, Vertex parent, Edge bindEdge)
        {
            if (vertex == null)
            {
                return ;
            }
            // The vertex's parent is read before base.addVertex and written back after it, so the
            // insertion leaves whatever parent the vertex carried in place.
            Vertex oldParent = vertex.getParent();
            base.addVertex(vertex);
            vertex.setParent(oldParent);
            if (bindEdge != null)
            {
                base.addEdge(bindEdge);
            }
            // A root node passes null for both parent and bind edge. The structure receives ids
            // only.
            GraphElementId parentId = null;
            if (parent != null)
            {
                parentId = parent.getId();
            }
            GraphElementId bindEdgeId = null;
            if (bindEdge != null)
            {
                bindEdgeId = bindEdge.getId();
            }
            structure.addNode(vertex.getId(), parentId, bindEdgeId);
        }

        public virtual GraphElementId getParentId(GraphElementId vertexId)
        {
            return structure.getParentId(vertexId);
        }

        public virtual Vertex getParent(GraphElementId vertexId)
        {
            GraphElementId id = structure.getParentId(vertexId);
            if (id == null)
            {
                return null;
            }
            return base.getVertex(id);
        }

        public virtual Iterator getChildrenIds(GraphElementId vertexId)
        {
            return structure.getChildrenIds(vertexId);
        }

        /// <summary>
        /// Returns null for a null id. Child ids whose vertex the base graph cannot find are
        /// skipped, so the list may be shorter than the structure's child list.
        /// </summary>
        public override List getChildren(GraphElementId vertexId)
        {
            if (vertexId == null)
            {
                return null;
            }
            ArrayList resultList = new ArrayList();
            Iterator itChildrenIds = structure.getChildrenIds(vertexId);
            while (itChildrenIds.hasNext())
            {
                Vertex vertex = (Vertex)base.getVertex((GraphElementId)itChildrenIds.next());
                if (vertex != null)
                {
                    resultList.add(vertex);
                }
            }
            return resultList;
        }

        public virtual Edge getBindEdge(GraphElementId childId)
        {
            if (childId == null)
            {
                return null;
            }
            GraphElementId id = structure.getBindEdgeId(childId);
            if (id == null)
            {
                return null;
            }
            return base.getEdge(id);
        }

        public virtual bool isLeaf(GraphElementId nodeId)
        {
            return structure.isLeaf(nodeId);
        }

        public virtual bool isRoot(GraphElementId nodeId)
        {
            return structure.isRoot(nodeId);
        }

        /// <summary>
        /// Walks the parent's children in iterator order, remembering the previous id, and returns
        /// it when nodeId is met. The first child yields null, as do a root (no parent) and an id
        /// missing from the list. Equality is compareTo returning 0, so ids must be Comparable.
        /// </summary>
        public virtual GraphElementId getLeftBrotherId(GraphElementId nodeId)
        {
            GraphElementId leftBroId = null;
            GraphElementId parentId = structure.getParentId(nodeId);
            if (parentId == null)
            {
                return null;
            }
            Iterator allChildrenIds = structure.getChildrenIds(parentId);
            while (allChildrenIds.hasNext())
            {
                GraphElementId id = (GraphElementId)allChildrenIds.next();
                if (com.ms.vjsharp.util.Utilities.callCompareTo((java.lang.Comparable)id, nodeId) == 0)
                {
                    return leftBroId;
                }
                leftBroId = id;
            }
            return null;
        }

        /// <summary>
        /// returns rightBrother of the current node
        /// </summary>
        /// <param name="nodeId">id of the node whose right brother we need to find.
        /// </param>
        /// <returns>return null if there isn't right brother. This situation is realized when
        /// nodeId parameter reference on root node, or reference on non - existent node, whole children list that
        /// are parents of this node |NodeId|parameter is empty
        /// </returns>
        public virtual GraphElementId getRightBrotherId(GraphElementId nodeId)
        {
            GraphElementId parentId = structure.getParentId(nodeId);
            if (parentId == null)
            {
                return null;
            }
            // This returns the child listed after nodeId, or null when nodeId comes last.
            Iterator allChildrenIds = structure.getChildrenIds(parentId);
            while (allChildrenIds.hasNext())
            {
                GraphElementId id = (GraphElementId)allChildrenIds.next();
                if (com.ms.vjsharp.util.Utilities.callCompareTo((java.lang.Comparable)id, nodeId) == 0)
                {
                    if (allChildrenIds.hasNext())
                    {
                        return (GraphElementId)allChildrenIds.next();
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first id the structure's child iterator yields, or null when the node has no
        /// children.
        /// </summary>
        public virtual GraphElementId getRightMostChildId(GraphElementId nodeId)
        {
            if (nodeId == null)
            {
                return null;
            }
            Iterator childrenIds = structure.getChildrenIds(nodeId);
            if (childrenIds.hasNext())
            {
                return (GraphElementId)childrenIds.next();
            }
            return null;
        }

        /// <summary>
        /// Returns the last id the child iterator yields. With no children lastKey stays null, so
        /// null is returned.
        /// </summary>
        public virtual GraphElementId getLeftMostChildId(GraphElementId nodeId)
        {
            if (nodeId == null)
            {
                return null;
            }
            Iterator childrenIds = structure.getChildrenIds(nodeId);
            System.Object lastKey = null;
            while (childrenIds.hasNext())
            {
                lastKey = childrenIds.next();
            }
            return (GraphElementId)lastKey;
        }

        /// <summary>
        /// Emptiness is judged by the structure, not by the inherited vertex collection.
        /// </summary>
        public override bool isEmpty()
        {
            return structure.isEmpty();
        }

        public virtual int getDepth()
        {
            if (structure.isEmpty())
            {
                return 0;
            }
            return getDepth(structure.getRootId());
        }

        /// <summary>
        /// A leaf counts as 1, and each level adds 1 to its deepest child. Example: a root with
        /// children a (a leaf) and b, where b has one leaf child, gives max(1, 2) + 1 = 3.
        /// </summary>
        public virtual int getDepth(GraphElementId localRootId)
        {
            if (structure.isLeaf(localRootId))
            {
                return 1;
            }
            Iterator childrenIds = structure.getChildrenIds(localRootId);
            int bestResult = 0;
            while (childrenIds.hasNext())
            {
                bestResult = System.Math.Max(bestResult, this.getDepth((GraphElementId)childrenIds.next()));
            }
            return bestResult + 1;
        }

        /// <summary>
        /// The structure removes the ids first and returns them, and each is then deleted from the
        /// graph with deleteStar. The loop keeps going after a failed delete, so every id is
        /// attempted, and the result is true only if all deletions succeeded. A null id returns
        /// false without touching anything. removeSubtree below follows the same pattern, with ids
        /// from structure.removeSubtree.
        /// </summary>
        public virtual bool removeSubtreeWithNode(GraphElementId removedChildId)
        {
            bool globalDeletingResult = true;
            if (removedChildId == null)
            {
                return false;
            }
            List removedIdsSubtree = structure.removeSubtreeWithNode(removedChildId);
            for (int i = 0; i < removedIdsSubtree.size(); i++)
            {
                bool localDeletingResult = base.deleteStar((GraphElementId)removedIdsSubtree.get(i), null);
                globalDeletingResult = (globalDeletingResult && localDeletingResult) ? true : false;
            }
            return globalDeletingResult;
        }

        public virtual bool removeSubtree(GraphElementId removedChildId)
        {
            bool globalDeletingResult = true;
            if (removedChildId == null)
            {
                return false;
            }
            List removedIdsSubtree = structure.removeSubtree(removedChildId);
            for (int i = 0; i < removedIdsSubtree.size(); i++)
            {
                bool localDeletingResult = base.deleteStar((GraphElementId)removedIdsSubtree.get(i), null);
                globalDeletingResult = (globalDeletingResult && localDeletingResult) ? true : false;
            }
            return globalDeletingResult;
        }
    }
}
