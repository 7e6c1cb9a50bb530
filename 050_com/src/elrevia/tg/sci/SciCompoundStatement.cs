/*
 * A statement that wraps a nested code block, which in turn holds further statements.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciCompoundStatement : SciStatement {
        SciCodeBlock getCodeBlock();
    }
}
