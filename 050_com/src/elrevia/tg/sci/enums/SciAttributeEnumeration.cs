/*
 * Combines the variable and member enumerations, as its two-entry Java interface list records, and
 * adds nextSciAttribute.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/enums/SciVariableEnumeration;com/elrevia/tg/sci/enums/SciMemberEnumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciAttributeEnumeration : SciVariableEnumeration, SciMemberEnumeration {
        SciAttribute nextSciAttribute();
    }
}
