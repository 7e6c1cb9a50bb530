/*
 * A try statement split into its try block, an enumeration of catch blocks and a finally block,
 * each typed as a statement.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciStatement;" })]
    [JavaInterface()]
    public interface SciTryStatement : SciStatement {
        SciStatement getTryBlock();

        com.tormera.openapi.sci.@enum.SciStatementEnumeration catchBlocks();

        SciStatement getFinallyBlock();
    }
}
