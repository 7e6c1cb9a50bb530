/*
 * Merges the function and member enumerations and adds nextSciOperation, which returns the next
 * item as SciOperation.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/enums/SciFunctionEnumeration;com/elrevia/tg/sci/enums/SciMemberEnumeration;")]
    public interface SciOperationEnumeration : SciFunctionEnumeration, SciMemberEnumeration {
        SciOperation nextSciOperation();
    }
}
