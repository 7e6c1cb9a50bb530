/*
 * Element enumeration that adds nextSciNamespace, which returns the next item typed as
 * SciNamespace.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciNamespaceEnumeration : SciElementEnumeration {
        SciNamespace nextSciNamespace();
    }
}
