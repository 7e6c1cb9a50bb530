/*
 * A java.util.Enumeration over tokens that adds nextToken, which returns a Token instead of a
 * plain object.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Enumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface ITokenEnumeration : java.util.Enumeration {
        com.elrevia.cbuilder.parser.Token nextToken();
    }
}
