/*
 * A throw statement node that exposes the expression it throws.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciStatement;" })]
    [JavaInterface()]
    public interface SciThrowStatement : SciStatement {
        SciExpression getExpression();
    }
}
