/*
 * Exposes a start offset and an end offset as plain ints.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci {
    [JavaInterface()]
    public interface SciTextPositions {
        int getStartOffset();

        int getEndOffset();
    }
}
