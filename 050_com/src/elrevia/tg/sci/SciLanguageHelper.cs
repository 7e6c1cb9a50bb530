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
/// Per-language services over the model: identifier and type checks, conversion of names and
/// signatures to presentable text, element properties, comments, constructors, file enumeration and
/// type resolution, reached through SciModel.getLanguageHelper or SciProject.getLanguageHelper.
/// </summary>
[JavaInterface]
public interface SciLanguageHelper {
    bool isValidIdentifier(string name);
    string getShortClassName(string qualifiedName);
    string convertMemberQualifiedNameToPresentableForm(string qName);
    string convertMemberSignatureToPresentableForm(string signature, SciClass containingClass);
    string getProperty(SciElement element, string key);
    /// <summary>
    /// setProperty returns a string, unlike most setters in this package, which return void.
    /// </summary>
    string setProperty(SciElement element, string key, string value);
    string getPresentableLanguageName();
    /// <summary>
    /// isPrimitiveType is overloaded to take either a SciType or a type string, and allFiles is
    /// overloaded to take either a class or a member.
    /// </summary>
    bool isPrimitiveType(SciType type);
    bool isPrimitiveType(string type);
    /// <summary>
    /// getDefaultConstantOfType and isVoidType take type strings rather than SciType objects.
    /// </summary>
    string getDefaultConstantOfType(string type);
    string inquirePasteName(SciClass sciClass, SciMember sciMember);
    SciType makePointerType(SciType type);
    SciType makeReferenceType(SciType type);
    SciFileEnumeration allFiles(SciClass sciClass);
    SciFileEnumeration allFiles(SciMember sciMember);
    string getDefaultObjectText(string key);
    SciComment getComment(SciObject @object, bool before);
    SciComment getLineComment(SciObject obj);
    SciCommentEnumeration getAllComment(SciFile file);
    bool isVoidType(string type);
    SciExpressionList getConstructorInitializerList(SciOperation constructor);
    SciOperation getImplicitConstructor(SciClass clazz);
    string getNamespaceDeclPostfix(SciNamespaceDeclaration nsd);
    SciTypeEnumeration getParametrizedReferenceParamets(SciReference type);
    SciReference getParametrizedReferenceName(SciReference reference);
    SciReference getReferenceLeftPartOfMemeberAccess(SciReference reference);
    string getReferenceNamespaceAliaseQualifier(SciReference reference);
    string getNewFileQualifiedName(SciClass name, SciNamespace @namespace);
    SciElement resolveType(SciType t, SciScope s);
    SciElementEnumeration enumerateRealObjects(SciElement virtualElement);
    SciTemplateConstraintEnumeration getClassPartConstraints(SciClassPart classPart);
    /// <summary>
    /// hasClassParts takes no argument, so its answer depends only on the helper instance it is
    /// called on.
    /// </summary>
    bool hasClassParts();
}
}
