using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// A preview node that the workers fill in: children, text and the places it opens.
    /// </summary>
    public class MutablePreviewNode : BasePreviewNode
    {
        public MutablePreviewNode(string text, PreviewInfoNode.NodeKind kind) : base(text, kind)
        {
        }

        /// <summary>The same place before and after the refactoring.</summary>
        public virtual void setOpenInfo(PreviewInfoNode.OpenInfo info)
        {
            setOpenInfo(info, false);
            setOpenInfo(info, true);
        }
    }
}
