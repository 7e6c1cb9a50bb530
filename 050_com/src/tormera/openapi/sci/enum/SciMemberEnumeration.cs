/*
 * An element enumeration that adds nextSciMember, which returns the next item typed as SciMember.
 */
using com.ms.vjsharp.cor;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/enum/SciElementEnumeration;" })]
    [JavaInterface()]
    public interface SciMemberEnumeration : SciElementEnumeration {
        SciMember nextSciMember();
    }
}
