/*
 * A variable enumeration that adds nextSciParameter, which returns the next item typed as
 * SciParameter.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/enum/SciVariableEnumeration;" })]
    [JavaInterface()]
    public interface SciParameterEnumeration : SciVariableEnumeration {
        SciParameter nextSciParameter();
    }
}
