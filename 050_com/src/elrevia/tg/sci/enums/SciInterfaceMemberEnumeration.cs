/*
 * Object enumeration whose added method returns the next item typed as
 * SciInterfaceMemberSpecifier.
 */
namespace com.elrevia.tg.sci.enums {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/enums/SciObjectEnumeration;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciInterfaceMemberEnumeration : SciObjectEnumeration {
        SciInterfaceMemberSpecifier nextSciInterfaceMemeberSpecifier();
    }
}
