/*
 * A directive object whose kind is given as an int code.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
    public interface SciDirective : SciObject {
        int getKind();
    }
}
