/*
 * An expression split into a left-hand target and a right-hand value, each of which is itself an
 * expression.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
    public interface SciAssignmentExpression : SciExpression {
        SciExpression getLValue();
        SciExpression getRValue();
    }
}
