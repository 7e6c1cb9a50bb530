/*
 * Enumerates inheritances as both a reference and an element enumeration, adding a typed
 * nextSciInheritance. The JavaInterfaces string lists both bases, with the count first.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "2;com/tormera/openapi/sci/enum/SciReferenceEnumeration;com/tormera/openapi/sci/enum/SciElementEnumeration;" })]
    [JavaInterface()]
    public interface SciInheritanceEnumeration : SciReferenceEnumeration, SciElementEnumeration {
        SciInheritance nextSciInheritance();
    }
}
