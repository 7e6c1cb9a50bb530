/*
 * Stores preview nodes under keys chosen by the caller so they can be found again, and updates
 * open information for a key.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.preview
{
    [JavaInterface]
    public interface NodesKeeper
    {
        void changeOpenInfo(object key, SciFile file, SciTextPositions posAfterRefactoring);
        void registerPreviewNode(service.PreviewInfoNode node, object key);
        service.PreviewInfoNode getRegisteredNode(object key);
    }
}
