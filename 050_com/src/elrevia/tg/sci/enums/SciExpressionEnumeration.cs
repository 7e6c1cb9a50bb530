/*
 * Object enumeration that adds nextSciExpression, which returns the next item typed as
 * SciExpression.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciObjectEnumeration;")]
    public interface SciExpressionEnumeration : SciObjectEnumeration {
        SciExpression nextSciExpression();
    }
}
