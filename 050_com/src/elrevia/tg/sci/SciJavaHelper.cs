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
/// Java-specific helper that extends SciLanguageHelper with class initializers, anonymous classes
/// and their compiled names, a substatement check, and reading or rewriting a file's package
/// statement.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciLanguageHelper;")]
public interface SciJavaHelper : SciLanguageHelper {
    SciInitializerEnumeration initializers(SciClass sciClass);
    SciClass getAnonymousClass(SciNewExpression expression);
    SciClassEnumeration anonymousClasses(SciClass sciClass);
    string getCompiledName(SciClass anonymousClass);
    bool isSubstatement(SciStatement sciStatement);
    /// <summary>
    /// setJavaPackageStatement takes both the old and the new qualified name.
    /// </summary>
    void setJavaPackageStatement(SciFile file, string oldQName, string newQName);
    string getJavaPackageStatement(SciFile file);
}
}
