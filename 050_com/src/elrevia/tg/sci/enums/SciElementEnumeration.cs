/*
 * Object enumeration that adds nextSciElement; many of the other enumerations here extend it.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciObjectEnumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciElementEnumeration : SciObjectEnumeration {
        SciElement nextSciElement();
    }
}
