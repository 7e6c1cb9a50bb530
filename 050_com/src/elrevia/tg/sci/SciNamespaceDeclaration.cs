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
/// A single namespace declaration in source. Several of them can share one SciNamespace.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciScope;")]
public interface SciNamespaceDeclaration : SciScope {
    string getName();
    string getQualifiedName();
    bool canSetName(string name);
    void setName(string name);
    SciNamespace getNamespace();
    SciClassEnumeration classes();
}
}
