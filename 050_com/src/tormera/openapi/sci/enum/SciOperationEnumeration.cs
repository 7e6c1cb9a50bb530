/*
 * Enumerates operations as both a function and a member enumeration, adding a typed
 * nextSciOperation that returns SciOperation.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "2;com/tormera/openapi/sci/enum/SciFunctionEnumeration;com/tormera/openapi/sci/enum/SciMemberEnumeration;" })]
    [JavaInterface()]
    public interface SciOperationEnumeration : SciFunctionEnumeration, SciMemberEnumeration {
        SciOperation nextSciOperation();
    }
}
