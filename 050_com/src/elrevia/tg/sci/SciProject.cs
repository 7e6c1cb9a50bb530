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
/// One project in one language: its id, type, root namespace and dependencies, its own factory,
/// generic factory and language helper, and lookups by qualified name for global variables and
/// functions, namespaces, classes, members and files.
/// </summary>
[JavaInterface]
public interface SciProject {
    string getLanguage();
    object getProjectId();
    SciProjectType getType();
    SciNamespace getRootNamespace();
    SciProjectEnumeration dependencies();
    SciFactory getFactory();
    SciGenericFactory getGenericFactory();
    SciLanguageHelper getLanguageHelper();
    SciVariable findGlobalVariable(string qualifiedName);
    SciFunction findGlobalFunction(string qualifiedName);
    SciNamespace findNamespace(string qualifiedName);
    SciClass findClass(string qualifiedName);
    SciClass findKnownClass(string qualifiedName);
    SciMember findMember(string qualifiedName);
    SciFile findFile(string qualifiedName);
}
}
