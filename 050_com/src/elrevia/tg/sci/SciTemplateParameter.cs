/*
 * Models a template parameter as a SciElement that reports its owning SciTemplate.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTemplateParameter : SciElement {
        SciTemplate getOwner();
    }
}
