/*
 * Extends java.util.Enumeration directly, not SciObjectEnumeration, and adds nextSciProject.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Enumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciProjectEnumeration : java.util.Enumeration {
        SciProject nextSciProject();
    }
}
