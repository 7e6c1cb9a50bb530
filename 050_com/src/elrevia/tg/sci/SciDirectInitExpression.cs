/*
 * An expression that initializes directly. It exposes a reference expression, its argument list
 * and the constructor operation it uses.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
    public interface SciDirectInitExpression : SciExpression {
        SciExpressionList getParametersList();
        SciExpression getReference();
        SciOperation getConstructor();
    }
}
