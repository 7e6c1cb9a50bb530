/*
 * A statement made of an enumeration of expressions rather than a single one.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciExpressionListStatement : SciStatement {
        enums.SciExpressionEnumeration expressions();
    }
}
