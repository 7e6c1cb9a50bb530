/*
 * Single method named visitFile, which takes a SciPackage and returns an object.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciPackageVisitor {
        object visitFile(SciPackage sciPackage);
    }
}
