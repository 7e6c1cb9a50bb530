/*
 * A case statement that carries a single expression.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciCaseStatement : SciStatement {
        SciExpression getExpression();
    }
}
