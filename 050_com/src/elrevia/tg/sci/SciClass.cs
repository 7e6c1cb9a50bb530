/*
 * A class element that is also a scope. It enumerates all its members, or only its attributes,
 * operations, inner classes or inheritances, and it exposes its extends and implements lists and
 * its enclosing class and namespace. isSingleParted and getParts describe a class declared in one
 * or several parts.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/SciScope;com/elrevia/tg/sci/SciElement;")]
    public interface SciClass : SciScope, SciElement {
        SciClass getContainingClass();
        enums.SciMemberEnumeration members();
        enums.SciAttributeEnumeration attributes();
        enums.SciOperationEnumeration operations();
        enums.SciClassEnumeration innerClasses();
        enums.SciInheritanceEnumeration inheritances();
        SciInheritanceList getExtendsList();
        SciInheritanceList getImplementsList();
        SciNamespace getContainingNamespace();
        bool isSingleParted();
        enums.SciClassPartEnumeration getParts();
    }
}
