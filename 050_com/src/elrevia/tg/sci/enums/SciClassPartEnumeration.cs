/*
 * Object enumeration that adds nextSciClassPart, which returns the next item typed as
 * SciClassPart.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciObjectEnumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciClassPartEnumeration : SciObjectEnumeration {
        SciClassPart nextSciClassPart();
    }
}
