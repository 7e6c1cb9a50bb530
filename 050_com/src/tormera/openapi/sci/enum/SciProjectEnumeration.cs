/*
 * Extends java.util.Enumeration directly, not SciObjectEnumeration, so it offers nextSciProject
 * but no nextSciObject.
 */
using com.ms.vjsharp.cor;
using java.util;

namespace com.tormera.openapi.sci.@enum {
    [JavaInterfaces(new string[] { "1;java/util/Enumeration;" })]
    [JavaInterface()]
    public interface SciProjectEnumeration : java.util.Enumeration {
        SciProject nextSciProject();
    }
}
