/*
 * Root enumeration that extends java.util.Enumeration with nextSciObject, which returns a
 * SciObject.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Enumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciObjectEnumeration : java.util.Enumeration {
        SciObject nextSciObject();
    }
}
