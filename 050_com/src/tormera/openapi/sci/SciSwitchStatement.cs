/*
 * A switch statement is a compound statement that also exposes the expression being switched on.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciCompoundStatement;" })]
    [JavaInterface()]
    public interface SciSwitchStatement : SciCompoundStatement {
        SciExpression getExpression();
    }
}
