/*
 * Extends java.util.Enumeration with nextString, which returns the next item typed as string.
 */
namespace com.elrevia.tg.util.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Enumeration;")]
    public interface StringEnumeration : java.util.Enumeration {
        string nextString();
    }
}
