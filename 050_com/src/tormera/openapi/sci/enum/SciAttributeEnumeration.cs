/*
 * Enumerates attributes as both a variable enumeration and a member enumeration, adding a typed
 * nextSciAttribute. Its JavaInterfaces string gives the count 2 before both bases.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "2;com/tormera/openapi/sci/enum/SciVariableEnumeration;com/tormera/openapi/sci/enum/SciMemberEnumeration;" })]
    [JavaInterface()]
    public interface SciAttributeEnumeration : SciVariableEnumeration, SciMemberEnumeration {
        SciAttribute nextSciAttribute();
    }
}
