/*
 * Stores a tree of element ids: each TreeNode keeps its parent id, the id of the edge binding it
 * to that parent and a list of child ids, and nodes are found through a hash map keyed by node id.
 * A node is linked under its parent only if the parent was added earlier, and the root id is set
 * separately, never by addNode. Removing a subtree walks child ids depth first, drops each reached
 * node from the map and returns the removed ids, with descendants before the node itself.
 */
using System;
using java.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.impl.nlayout.identification;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.impl.nlayout.graph.structure.impl.tree
{
	public class TopologyStructure : TreeStructure
	{
        private GraphElementId rootId;
        private HashMap nodesMap;

        //hashmap: <"graphElement", "TreeNode">

        public TopologyStructure()
        {
            rootId = null;
            nodesMap = new HashMap();
        }

        /// <summary>
        /// The parent must already be present for this id to join its child list. Adding an id
        /// twice replaces its node, dropping its child list, and appends the id to the parent's
        /// children again.
        /// </summary>
        public virtual void addNode(GraphElementId nodeId, GraphElementId parentNodeId, GraphElementId bindEdgeId)
        {
            TreeNode node = new TreeNode(nodeId, parentNodeId, bindEdgeId);
            nodesMap.put(nodeId, node);
            if (parentNodeId != null)
            {
                TreeNode parentNode = (TreeNode)nodesMap.get(parentNodeId);
                if (parentNode != null)
                {
                    parentNode.addChild(nodeId);
                }
            }
        }

        public virtual void setRootId(GraphElementId rootId)
        {
            this.rootId = rootId;
        }

        public virtual GraphElementId getRootId()
        {
            return rootId;
        }

        public virtual GraphElementId getParentId(GraphElementId nodeId)
        {
            if (nodeId == null)
            {
                return null;
            }
            TreeNode node = (TreeNode)nodesMap.get(nodeId);
            if (node == null)
            {
                return null;
            }
            return node.getParentId();
        }

        /// <summary>
        /// Returns null, not an empty iterator, for an unknown id.
        /// </summary>
        public virtual Iterator getChildrenIds(GraphElementId nodeId)
        {
            TreeNode node = (TreeNode)nodesMap.get(nodeId);
            if (node == null)
            {
                return null;
            }
            return node.getChildrenIds();
        }

        public virtual GraphElementId getBindEdgeId(GraphElementId childId)
        {
            TreeNode node = (TreeNode)nodesMap.get(childId);
            if (node == null)
            {
                return null;
            }
            return node.getBindEdgeId();
        }

        /// <summary>
        /// Example: root A with child B and grandchild C; removing B returns [C, B], removes both
        /// from the map and B from A's children, leaving A a leaf. Removing A returns [B, C, A] and
        /// clears rootId when A is the root, since A has no parent entry.
        /// </summary>
        public virtual List removeSubtreeWithNode(GraphElementId removedNodeId)
        {
            List removedElements = new ArrayList();
            TreeNode removedNode = (TreeNode)nodesMap.get(removedNodeId);
            if (removedNode == null)
            {
                // An unknown id returns an empty list and leaves rootId and the map unchanged.
                return removedElements;
            }
            removedElements = removeSubtree(removedNodeId);

            TreeNode parent = (TreeNode)nodesMap.get(removedNode.getParentId());
            if (parent != null)
            {
                parent.removeChild(removedNodeId);
            }
            else if (removedNodeId.Equals(rootId)) //removedNode is root in structure
            {
                rootId = null;
            }
            nodesMap.remove(removedNodeId);
            removedElements.add(removedNodeId);
            return removedElements;
        }

        /// <summary>
        /// Removes only the descendants; the node keeps its map entry and its child id list, which
        /// still names the removed ids, so removeSubtreeWithNode is the call that also detaches and
        /// removes the node.
        /// </summary>
        public virtual List removeSubtree(GraphElementId removedNodeId)
        {
            TopologyStructure ts = this;
            ArrayList readyToDelete = new ArrayList();
            ts.getDescendants(readyToDelete, (TreeNode)nodesMap.get(removedNodeId));
            Iterator itr = readyToDelete.iterator();
            while (itr.hasNext())
            {
                nodesMap.remove(itr.next());
            }
            return readyToDelete;
        }

        /// <summary>
        /// Pre-order, depth first: each child id is added before its own descendants. Null child
        /// ids are skipped, and a child id without a node is still collected but not descended
        /// into.
        /// </summary>
        private void getDescendants(ArrayList resultCollection, TreeNode parent)
        {
            TopologyStructure ts = this;
            if (parent == null)
            {
                return;
            }
            Iterator childrenIds = parent.getChildrenIds();
            Object currentId = null;
            while (childrenIds.hasNext())
            {
                currentId = childrenIds.next();
                if (currentId == null)
                {
                    continue;
                }
                resultCollection.add(currentId);
                ts.getDescendants(resultCollection, (TreeNode)nodesMap.get(currentId));
            }
        }

        public virtual bool isEmpty()
        {
            return nodesMap.size() == 0;
        }

        /// <summary>
        /// An id with no node counts as a leaf.
        /// </summary>
        public virtual bool isLeaf(GraphElementId nodeId)
        {
            TreeNode node = (TreeNode)nodesMap.get(nodeId);
            if (node == null)
            {
                return true;
            }
            return node.isLeaf();
        }

        /// <summary>
        /// nodeId must not be null, since Equals is called on it; a null rootId gives false.
        /// </summary>
        public virtual bool isRoot(GraphElementId nodeId)
        {
            return nodeId.Equals(rootId);
        }

        public override String ToString()
        {
            return new java.lang.StringBuffer().append("size of tree structure = ").append(nodesMap.size()).ToString();
        }
    }

    /// <summary>
    /// Holds only ids, not elements; the child list starts empty and keeps insertion order and
    /// duplicates.
    /// </summary>
    public class TreeNode
    {
        private GraphElementId myId;
        private GraphElementId parentId;
        private GraphElementId bindEdgeId;
        private ArrayList childrenIds;

        public TreeNode(GraphElementId id, GraphElementId parentId, GraphElementId bindEdgeId)
        {
            childrenIds = new ArrayList();
            myId = id;
            this.parentId = parentId;
            this.bindEdgeId = bindEdgeId;
        }

        public virtual GraphElementId getId()
        {
            return myId;
        }

        public virtual GraphElementId getParentId()
        {
            return parentId;
        }

        public virtual GraphElementId getBindEdgeId()
        {
            return bindEdgeId;
        }

        public virtual Iterator getChildrenIds()
        {
            return childrenIds.iterator();
        }

        public virtual void addChild(GraphElementId childId)
        {
            childrenIds.add(childId);
        }

        /// <summary>
        /// try to removeAll exactly <code>childId</code> from children this treeNode.
        /// </summary>
        /// <param name="childId"></param>
        /// <returns>true - if removed, false - if childId isn't descendant of this TreeNode</returns>
        public virtual bool removeChild(GraphElementId childId)
        {
            return ListUtil.remove(childrenIds, childId);
        }

        public virtual bool isLeaf()
        {
            return childrenIds.size() == 0;
        }
    }
}
