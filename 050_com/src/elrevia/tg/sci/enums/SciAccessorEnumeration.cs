/*
 * Element enumeration that adds nextSciAccessor, which returns the next item typed as SciAccessor.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciAccessorEnumeration : SciElementEnumeration {
        SciAccessor nextSciAccessor();
    }
}
