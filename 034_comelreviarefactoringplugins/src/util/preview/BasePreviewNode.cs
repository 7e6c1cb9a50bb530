/*
 * Holds one node of a preview tree: display text, a kind, an ordered list of child nodes, and two
 * places to open, one for the code before the refactoring and one for after. Children are appended
 * or inserted by index and read back by index, and ToString returns the text so the node shows its
 * label wherever it is rendered as a string.
 */
using System.Collections;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// A preview tree node with its text, kind, children and the places to open before and after
    /// the refactoring. Until an "after" place is set, the node opens where it did before.
    /// </summary>
    public class BasePreviewNode : PreviewInfoNode
    {
        private string text;
        private PreviewInfoNode.NodeKind kind;
        private ArrayList children = new ArrayList();
        private PreviewInfoNode.OpenInfo before;
        private PreviewInfoNode.OpenInfo after;
        /// <summary>
        /// Records whether setOpenInfo was ever called with after = true. A stored null "after"
        /// place still counts as set, so getOpenInfo then returns null instead of falling back to
        /// the "before" place.
        /// </summary>
        private bool afterSet;

        public BasePreviewNode(string text, PreviewInfoNode.NodeKind kind)
        {
            this.text = text;
            this.kind = kind;
        }

        public virtual string getText() { return text; }
        public virtual void setText(string text) { this.text = text; }
        public virtual PreviewInfoNode.NodeKind getKind() { return kind; }
        public virtual int getChildCount() { return children.Count; }
        public virtual PreviewInfoNode getChild(int index) { return (PreviewInfoNode)children[index]; }

        public virtual PreviewInfoNode.OpenInfo getOpenInfo(bool after)
        {
            return after && afterSet ? this.after : before;
        }

        public virtual void setOpenInfo(PreviewInfoNode.OpenInfo info, bool after)
        {
            if (after)
            {
                this.after = info;
                afterSet = true;
            }
            else
                before = info;
        }

        public virtual void addChild(PreviewInfoNode node)
        {
            children.Add(node);
        }

        public virtual void addChild(PreviewInfoNode node, int index)
        {
            // ArrayList.Insert accepts an index from 0 to the child count and throws
            // ArgumentOutOfRangeException outside that range; an index equal to the count appends
            // the node.
            children.Insert(index, node);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
