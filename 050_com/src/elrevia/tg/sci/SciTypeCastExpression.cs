/*
 * Models a cast as a SciExpression split into the target type expression and the cast operand.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
    public interface SciTypeCastExpression : SciExpression {
        SciTypeExpression getCastTo();
        SciExpression getCastWhat();
    }
}
