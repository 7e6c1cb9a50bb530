using System.Collections;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// The preview nodes of one refactoring run by the keys the workers give them; a change moves
    /// a node's place after the refactoring.
    /// </summary>
    public class NodesKeeperImpl : NodesKeeper
    {
        private Hashtable nodes = new Hashtable();

        public virtual void registerPreviewNode(PreviewInfoNode node, object key)
        {
            nodes[key] = node;
        }

        public virtual PreviewInfoNode getRegisteredNode(object key)
        {
            return (PreviewInfoNode)nodes[key];
        }

        public virtual void changeOpenInfo(object key, SciFile file, SciTextPositions posAfterRefactoring)
        {
            BasePreviewNode node = nodes[key] as BasePreviewNode;
            if (node != null)
                node.setOpenInfo(file == null ? null : new SciObjOpenInfo(file, posAfterRefactoring, true), true);
        }
    }
}
