/*
 * A statement that exposes an event expression and an argument expression.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciEventHandlingStatement : SciStatement {
        SciExpression getEventExpression();
        SciExpression getArgumentExpression();
    }
}
