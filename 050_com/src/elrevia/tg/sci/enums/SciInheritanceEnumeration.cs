/*
 * Merges the reference and element enumerations, per its two-entry Java interface list, and adds
 * nextSciInheritance.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/enums/SciReferenceEnumeration;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    public interface SciInheritanceEnumeration : SciReferenceEnumeration, SciElementEnumeration {
        SciInheritance nextSciInheritance();
    }
}
