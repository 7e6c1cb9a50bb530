/*
 * Models a throw statement as a SciStatement that exposes the thrown expression.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciThrowStatement : SciStatement {
        SciExpression getExpression();
    }
}
