/*
 * Pairs a specialized value, typed as SciObject, with the non-specialized template parameter it
 * belongs to.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
    public interface SciTemplateSpecializedParameter : SciObject {
        SciObject getValue();
        SciTemplateParameter getNonSpecializedParameter();
    }
}
