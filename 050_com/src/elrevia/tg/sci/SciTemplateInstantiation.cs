/*
 * Models a template instantiation as a SciElement that reports the template it instantiates and
 * enumerates its specialized parameters.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
    public interface SciTemplateInstantiation : SciElement {
        SciTemplate getInstantiatedTemplate();
        com.elrevia.tg.sci.enums.SciTemplateSpecializedParameterEnumeration getSpecializedParameters();
    }
}
