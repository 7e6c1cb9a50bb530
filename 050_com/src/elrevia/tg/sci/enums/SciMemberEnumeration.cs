/*
 * Element enumeration that adds nextSciMember; the attribute and operation enumerations also
 * extend it.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
    public interface SciMemberEnumeration : SciElementEnumeration {
        SciMember nextSciMember();
    }
}
