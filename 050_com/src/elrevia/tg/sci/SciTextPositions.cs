/*
 * Reports a text span as start and end offsets, plus start and end line-and-column pairs.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTextPositions {
        int getStartOffset();
        int getEndOffset();
        int getStartColumn();
        int getStartLine();
        int getEndColumn();
        int getEndLine();
    }
}
