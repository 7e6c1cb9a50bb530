/*
 * Models a try statement as a SciStatement with a try block, an enumeration of catch blocks and a
 * finally block.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciTryStatement : SciStatement {
        SciStatement getTryBlock();
        com.elrevia.tg.sci.enums.SciStatementEnumeration catchBlocks();
        SciStatement getFinallyBlock();
    }
}
