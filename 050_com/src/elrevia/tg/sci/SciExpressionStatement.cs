/*
 * A statement that wraps one expression, which getExpression returns.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciExpressionStatement : SciStatement {
        SciExpression getExpression();
    }
}
