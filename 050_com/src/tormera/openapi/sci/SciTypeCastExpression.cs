/*
 * A cast expression split into its target, typed as a type expression, and the operand expression
 * being cast.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciExpression;" })]
    [JavaInterface()]
    public interface SciTypeCastExpression : SciExpression {
        SciTypeExpression getCastTo();

        SciExpression getCastWhat();
    }
}
