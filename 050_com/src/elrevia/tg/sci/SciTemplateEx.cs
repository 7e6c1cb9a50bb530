/*
 * Extends SciTemplate with two getInstantiation overloads, each taking an owner plus the template
 * arguments, given either as a SciElement array or as a SciType array.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciTemplate;")]
    public interface SciTemplateEx : SciTemplate {
        SciTemplateInstantiation getInstantiation(SciElement owner, SciElement[] parameters);
        SciTemplateInstantiation getInstantiation(SciElement owner, SciType[] parameters);
    }
}
