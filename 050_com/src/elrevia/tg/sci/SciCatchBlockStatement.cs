/*
 * A compound statement, so it owns a code block, that also exposes the parameter it declares.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciCompoundStatement;")]
    public interface SciCatchBlockStatement : SciCompoundStatement {
        SciParameter getParameter();
    }
}
