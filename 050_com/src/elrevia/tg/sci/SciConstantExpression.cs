/*
 * An expression whose value is returned as a plain object, with no static type at this level.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciExpression;")]
    public interface SciConstantExpression : SciExpression {
        System.Object getValue();
    }
}
