using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// A preview node for a declaration or a usage of an element: the element's qualified name,
    /// or the usage's text with its line, opening at the object in its file.
    /// </summary>
    public class UsagePreviewNode : MutablePreviewNode
    {
        private SciObject obj;

        public UsagePreviewNode(SciObject obj, bool declaration)
            : base(getLabel(obj, declaration), PreviewInfoNode.NodeKind.TEXT)
        {
            this.obj = obj;
            setOpenInfo(new SciObjOpenInfo(obj, true));
        }

        private static string getLabel(SciObject obj, bool declaration)
        {
            if (declaration && obj is SciElement)
                return ((SciElement)obj).getQualifiedName();
            // The code model's positions are offsets (076): a usage is its text, under its file's node.
            return obj.getText();
        }

        public virtual SciTextPositions getNamePositions()
        {
            return obj.getPositions();
        }
    }
}
