/*
 * One part of a class: a scope with the same member, inheritance and extends/implements queries as
 * SciClass, plus a link back to the class it belongs to.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciScope;")]
    public interface SciClassPart : SciScope {
        SciClass getCorrespondingClass();
        enums.SciMemberEnumeration members();
        enums.SciAttributeEnumeration attributes();
        enums.SciOperationEnumeration operations();
        enums.SciClassEnumeration innerClasses();
        enums.SciInheritanceEnumeration inheritances();
        SciInheritanceList getExtendsList();
        SciInheritanceList getImplementsList();
    }
}
