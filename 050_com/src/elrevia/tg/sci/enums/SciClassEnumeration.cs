/*
 * Element enumeration that adds nextSciClass, which returns the next item typed as SciClass.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    public interface SciClassEnumeration : SciElementEnumeration {
        SciClass nextSciClass();
    }
}
