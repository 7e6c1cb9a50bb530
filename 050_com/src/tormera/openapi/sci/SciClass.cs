/*
 * Models a class-like scope element that can enumerate its members, attributes, operations, inner
 * classes and inheritances, and can reach its extends and implements lists plus its enclosing
 * class and namespace. SciUtil's hierarchy walks rely on getExtendsList and getImplementsList.
 */
namespace com.tormera.openapi.sci
{
    public interface SciClass : SciScope, SciElement
    {
        SciClass getContainingClass();
        com.tormera.openapi.sci.@enum.SciMemberEnumeration members();
        com.tormera.openapi.sci.@enum.SciAttributeEnumeration attributes();
        com.tormera.openapi.sci.@enum.SciOperationEnumeration operations();
        com.tormera.openapi.sci.@enum.SciClassEnumeration innerClasses();
        com.tormera.openapi.sci.@enum.SciInheritanceEnumeration inheritances();
        SciInheritanceList getExtendsList();
        SciInheritanceList getImplementsList();
        SciNamespace getContainingNamespace();
    }
}
