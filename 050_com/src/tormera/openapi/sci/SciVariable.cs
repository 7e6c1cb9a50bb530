/*
 * A variable element whose type and initial value can each be read, set, or tested first with a
 * canSet query that takes the proposed value.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciElement;" })]
    [JavaInterface()]
    public interface SciVariable : SciElement {
        SciType getType();

        void setType(SciType type);

        bool canSetType(SciType type);

        SciExpression getInitialValue();

        void setInitialValue(SciExpression expr);

        bool canSetInitialValue(SciExpression expr);
    }
}
