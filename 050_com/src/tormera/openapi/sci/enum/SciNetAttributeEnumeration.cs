/*
 * An object enumeration that adds nextSciNetAttribute, which returns the next item typed as
 * SciNetAttribute.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/enum/SciObjectEnumeration;" })]
    [JavaInterface()]
    public interface SciNetAttributeEnumeration : SciObjectEnumeration {
        SciNetAttribute nextSciNetAttribute();
    }
}
