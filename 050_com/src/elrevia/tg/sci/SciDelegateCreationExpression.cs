/*
 * An expression that creates a delegate and exposes the anonymous operation it carries.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
    public interface SciDelegateCreationExpression : SciExpression {
        SciOperation getAnonymousOperation();
    }
}
