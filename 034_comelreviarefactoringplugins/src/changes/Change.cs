/*
 * A refactoring step: it adds a preview node, is performed through a Changer, and lists the files
 * it affects.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.changes
{
    [JavaInterface]
    public interface Change
    {
        void createPreviewNode(util.preview.PreviewTreeBuilder builder, util.preview.NodesKeeper vault);
        void perform(changer.Changer changer, util.preview.NodesKeeper vault);

        SciFile[] getAffectedFiles();
    }
}
