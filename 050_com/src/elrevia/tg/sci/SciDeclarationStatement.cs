/*
 * A statement that declares elements and exposes them as an element enumeration.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciDeclarationStatement : SciStatement {
        enums.SciElementEnumeration elements();
    }
}
