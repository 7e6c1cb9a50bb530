/*
 * Object enumeration that adds nextSciTemplateConstraint, which returns the next item typed as
 * SciTemplateConstraint.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciObjectEnumeration;")]
    public interface SciTemplateConstraintEnumeration : SciObjectEnumeration {
        SciTemplateConstraint nextSciTemplateConstraint();
    }
}
