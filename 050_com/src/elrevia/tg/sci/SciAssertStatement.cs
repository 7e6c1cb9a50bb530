/*
 * A statement that exposes two expressions: the asserted condition and the error expression.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciAssertStatement : SciStatement {
        SciExpression getCondition();
        SciExpression getError();
    }
}
