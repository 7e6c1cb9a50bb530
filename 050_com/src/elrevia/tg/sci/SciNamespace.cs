//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
/// <summary>
/// Namespace element that enumerates its classes, child namespaces and SciNamespaceDeclaration
/// objects, each of which names this namespace through getNamespace; getContainingNamespace goes
/// one level up.
/// </summary>
[JavaInterface]
[JavaInterfaces("2;com/elrevia/tg/sci/SciContainer;com/elrevia/tg/sci/SciElement;")]
public interface SciNamespace : SciContainer, SciElement {
    string getName();
    SciNamespace getContainingNamespace();
    SciClassEnumeration classes();
    SciNamespaceEnumeration namespaces();
    SciNamespaceDeclarationEnumeration declarations();
}
}
