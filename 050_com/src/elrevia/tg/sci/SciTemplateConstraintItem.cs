/*
 * Declares a SciReference subtype that exposes an int kind code and an implements flag.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciReference;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTemplateConstraintItem : SciReference {
        int getKind();
        bool isImplements();
    }
}
