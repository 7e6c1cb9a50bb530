/*
 * Object enumeration that adds nextSciNetAttribute, which returns the next item typed as
 * SciNetAttribute.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciObjectEnumeration;")]
    public interface SciNetAttributeEnumeration : SciObjectEnumeration {
        SciNetAttribute nextSciNetAttribute();
    }
}
